/*
 * Keeps one on/off flag as the text of set/FQFK in SysConfig.xml under the application base
 * directory, reloading the file on every call.
 */
using System;
using System.Xml;

namespace TaxControlLib
{
    public class FqfkClass
    {
        private string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SysConfig.xml";
        public bool GetFqfk()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                string fqfk = doc.SelectSingleNode("set/FQFK").InnerText;
                // Only the exact text "1" is true; any other text, a missing node or an unreadable
                // file gives false.
                if (fqfk == "1")
                    return true;
            }
            catch (Exception e)
            {
            }
            return false;
        }
        public void SetFqfk(bool b)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                if (b) doc.SelectSingleNode("set/FQFK").InnerText = "1";
                else doc.SelectSingleNode("set/FQFK").InnerText = "0";
                // Errors while loading or saving reach the caller here, unlike in GetFqfk.
                doc.Save(file);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
