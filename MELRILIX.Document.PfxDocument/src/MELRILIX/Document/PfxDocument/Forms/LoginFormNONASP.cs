namespace MELRILIX.Document.PfxDocument.Forms
{
    /// <summary>
    /// Login dialog of the builds that sign in through the program itself rather than a web page.
    /// Offline only the user id is checked (against the local user store), so the password box
    /// is disabled and the dialog says the program works offline.
    /// </summary>
    internal class LoginFormNONASP : LoginForm
    {
        public LoginFormNONASP(string userId, string password, bool online)
            : base(userId, password)
        {
            this.Name = "LoginFormNONASP";
            if (!online)
            {
                txtPassword.Enabled = false;
                lblStatus.Text = "Working offline: only the User ID is needed.";
            }
        }
    }
}
