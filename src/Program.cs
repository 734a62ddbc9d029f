/*
 * Starts the Windows Forms UI. It shows the main adapter form only when the current user is in the
 * Administrators role, and the error form otherwise.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;

using JUSTLicenseClient;

namespace JUSTLicenseClient
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // With UAC, an unelevated administrator token reports false here, so that user sees
            // the error form.
            if ((principal.IsInRole(WindowsBuiltInRole.Administrator)))

                Application.Run(new FAdapterInfo());
            else
                Application.Run(new FAdapterInfoErr());

        }
    }
}
