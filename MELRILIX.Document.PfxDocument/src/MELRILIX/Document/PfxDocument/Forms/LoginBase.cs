using System.Windows.Forms;

namespace MELRILIX.Document.PfxDocument.Forms
{
    /// <summary>
    /// Login dialog
    /// </summary>
    internal abstract class LoginBase : Form
    {
        /// <summary>
        /// Is close enabled?
        /// </summary>
        public abstract bool CloseEnabled { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public abstract string Password { get; }

        /// <summary>
        /// User name
        /// </summary>
        public abstract string UserName { get; }
    }
}
