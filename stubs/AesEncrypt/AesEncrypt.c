/*
 * Stand-in for the native AesEncrypt.dll that Encrypt (NetInvComByOcx, Common/Encrypt.cs) calls through
 * DllImport, which this machine lacks. AES-128 in ECB mode on OpenSSL's AES (libcrypto), with
 * PKCS#7 padding; each call works in place on the caller's buffer.
 */
#define OPENSSL_SUPPRESS_DEPRECATED
#include <openssl/aes.h>

static AES_KEY enc_key, dec_key;

/* key: 16 bytes. Returns 0 on success. */
int AesSetKey(unsigned char *key)
{
    if (AES_set_encrypt_key(key, 128, &enc_key) != 0)
        return -1;
    return AES_set_decrypt_key(key, 128, &dec_key);
}

/* Pads buf's len bytes to whole blocks (PKCS#7: 1 to 16 bytes, inside the 16 bytes of room
 * past the data), encrypts them in place and returns the padded length. */
int AesEncrypt(unsigned char *buf, int len)
{
    int pad = AES_BLOCK_SIZE - len % AES_BLOCK_SIZE, i;
    for (i = 0; i < pad; i++)
        buf[len + i] = (unsigned char)pad;
    for (i = 0; i < len + pad; i += AES_BLOCK_SIZE)
        AES_ecb_encrypt(buf + i, buf + i, &enc_key, AES_ENCRYPT);
    return len + pad;
}

/* Decrypts the whole blocks of buf in place (the padding stays) and returns their length. */
int AesDecrypt(unsigned char *buf, int len)
{
    int i;
    len -= len % AES_BLOCK_SIZE;
    for (i = 0; i < len; i += AES_BLOCK_SIZE)
        AES_ecb_encrypt(buf + i, buf + i, &dec_key, AES_DECRYPT);
    return len;
}
