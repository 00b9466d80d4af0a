/*
 * Holds the value and path strings of two cookies.
 */
namespace MELRILIX.Document.RichClient
{
    using System.Runtime.InteropServices;
    using System.Web;
    using System.Windows.Forms;

    /// <summary>
    /// Sequential layout keeps the four fields in their declared order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CookieInfo
    {
        public string BROWID_Value;
        public string BROWID_Path;
        public string SecureAuth2_Value;
        public string SecureAuth2_Path;
    }
}
