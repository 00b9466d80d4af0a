using System.Security.Principal;
using System.Windows.Forms;
using MELRILIX.Document.Services.Entity;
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
    }
}
