/*
 * Groups the settings for one server connection as three strings; each property reads and writes
 * its own field with no checks, so Port is never parsed as a number and any value not set stays
 * null.
 */
namespace NetInvComByOcx.Model
{
    /// <summary>
    /// 网报直联服务器的设置：地址、目录、端口
    /// </summary>
    public class Server
    {
        private string url;
        private string dir;
        private string port;

        /// <summary>
        /// 服务器地址
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// 服务器目录
        /// </summary>
        public string Dir
        {
            get { return dir; }
            set { dir = value; }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
    }
}
