/*
 * Holds a set of string settings for certificate registration: the taxpayer and machine codes, the
 * certificate type, the paths of the key and certificate files, and the certificate password.
 */
namespace NetInvComByOcx.Model
{
    public class CARegister
    {
        /// <summary>
        /// The constructor sets nothing, so every property is null until a caller assigns it.
        /// </summary>
        public CARegister()
        {
         
            }
        private string taxpayerCode;

        public string TaxpayerCode
        {
            get { return taxpayerCode; }
            set { taxpayerCode = value; }
        }

        private string machineCode;

        public string MachineCode
        {
            get { return machineCode; }
            set { machineCode = value; }
        }

        private string certType;

        public string CertType
        {
            get { return certType; }
            set { certType = value; }
        }

        private string certKeyPath;

        public string CertKeyPath
        {
            get { return certKeyPath; }
            set { certKeyPath = value; }
        }

        private string certDerpPath;

        public string CertDerpPath
        {
            get { return certDerpPath; }
            set { certDerpPath = value; }
        }

        /// <summary>
        /// The password is kept as an ordinary string property, with no transformation applied on
        /// get or set.
        /// </summary>
        private string certPwd;

        public string CertPwd
        {
            get { return certPwd; }
            set { certPwd = value; }
        }

    }
}
