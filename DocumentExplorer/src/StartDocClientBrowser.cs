using System;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;


namespace DocumentExplorer
{
    static class StartDocClientBrowser
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Both calls must run before any form is created, including the sign-in prompt.
            Application.SetCompatibleTextRenderingDefault(false);
            //Get the login if it is not already logged in
            if (UserSessionManager.CurrentInstance.VerifyLogin() != true)
                UserSessionManager.CurrentInstance.Login();
            //Check if logged in after the login prompt
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn == true)
            {
                // The main window opens only when the session reports a signed-in user; otherwise
                // Main returns and the process exits without showing a window.
                Application.Run(new docExplorerBrowser());
            }
        }
    }
}
