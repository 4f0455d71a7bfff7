/*
 * Starts the application: when another process with this program's name is already running it
 * shows an error and exits, otherwise it opens the login form. The setup flag is reset before any
 * form is created.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace torveZa
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            clsGlobalDeclarations.blnShowSetup = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            String strApplicationName = Process.GetCurrentProcess().ProcessName;
            // GetProcessesByName includes the current process, so more than one match means a
            // second copy is running.
            Process[] processes = Process.GetProcessesByName(strApplicationName);

            if (processes.Length > 1)
            {
                MessageBox.Show("CMS Integrate Wizard is already running", "CMS Integrate Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // No message loop has started yet, so Main simply returns after this.
                Application.Exit();
            }
            else
            {
                Application.Run(new frmLogin());
            }

        }
    }
}
