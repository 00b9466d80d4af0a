using System.Security.Principal;
using System.Windows.Forms;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.ClientLogic.Classes;
using DocServices =  MELRILIX.Document.PfxDocument.Classes.PfxDocumentServices;

namespace MELRILIX.Document.EmailManagement
{
    /// <summary>
    /// Contains  user specific settings for email management
    /// </summary>
    public static class UserSettings
    {
        /// <summary>
        /// The static constructor is empty.
        /// </summary>
        static UserSettings()
        {
        }

        /// <summary>
        /// The signed-in user's settings, the instance the session holds.
        /// </summary>
        public static DocumentUserSettings Default
        {
            get { return UserSessionManager.CurrentInstance.DocUserSettings; }
        }
    }
}
