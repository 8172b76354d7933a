/*
 * Starts the application. It first turns on visual styles and copies the registry values from the
 * old key to the new one. It then shows the boot form as a modal dialog. If that dialog is not
 * cancelled, the login form runs as the main window. The same dictionary instance goes to both
 * forms, so anything in it when the boot form closes is still there for the login form. Any
 * registry error is swallowed, so startup goes on even without rights to change the registry.
 */
using PDTDATA;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TaxControlLib;
using System.Data;
using System.Security;

namespace InvoiceRemote
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must be called before the first window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            //20131130 变换点时，注册表从旧换到新的地方
            TaxControlClass taxCtrlCls = TaxControlClass.GetSingleton();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            ImportRegist();
            
            using (BootForm bootForm = new BootForm(dic, taxCtrlCls))
            {
                // Only Cancel ends the program here, and any other dialog result goes on to the
                // login form.
                if (bootForm.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
               
            }

            

            Application.Run(new LoginForm(dic));
        }

        public static void ImportRegist()
        {
            Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine;
            try
            {
                // Both keys are opened for writing under LocalMachine, which usually needs
                // administrator rights. Without them a SecurityException is thrown and caught
                // below.
                Microsoft.Win32.RegistryKey hk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\PDTSKCREMOTE", true);
                Microsoft.Win32.RegistryKey hk2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\PDTSKC", true);

                // Values are copied only when the old key exists and the new one does not. An
                // existing new key is never overwritten, so later runs do nothing.
                if (hk != null )
                {
                    if(hk2==null)
                    {
                        Microsoft.Win32.RegistryKey software = hklm.OpenSubKey("Software", true);
                        // The key returned by CreateSubKey is not used, and the next line opens it
                        // again for writing.
                        software.CreateSubKey("PDTSKC").Close();
                        Microsoft.Win32.RegistryKey pdtskc = software.OpenSubKey("PDTSKC", true);

                        string[] valuenames = hk.GetValueNames();
                        foreach (string valuename in valuenames)
                        {
                            // Only the values stored directly under the old key are copied, and
                            // its subkeys are not.
                            pdtskc.SetValue(valuename, hk.GetValue(valuename));
                        }
                        pdtskc.Close();
                        software.Close();
                    }
                    hk.Close();
                }
                if (hk2 != null)
                {
                    hk2.Close();
                }
            }
            catch (SecurityException)//不具有操作该注册表权限
            {

            }
            catch (Exception)
            {
            }
            finally
            {
                if (hklm != null)
                {
                    hklm.Close();
                    hklm = null;
                }
            }
        }
    }
}
