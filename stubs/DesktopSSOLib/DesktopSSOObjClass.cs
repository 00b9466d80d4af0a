// Stand-in for the desktop sign-on COM component (DesktopSSOLib type library), which is not
// available. Only the ASP install version signs in through it; this build is installed as NONASP,
// which signs in through the program's own login dialog and the sign-on web service instead.
using System.Runtime.InteropServices;

namespace DesktopSSOLib
{
    /// <summary>
    /// The component shows its own login window and returns the session token. There is no such
    /// window here, so every sign-in ends as a cancelled login window does.
    /// </summary>
    public class DesktopSSOObjClass
    {
        /// <summary>Error code the component gives when its login window is closed.</summary>
        public const int LoginCancelled = -14000;

        /// <summary>Address of the sign-on web service.</summary>
        public string RequestURL { get; set; }

        public string GetLoginToken(string documentWebServiceUrl, object parentWindow, ref string userId, string password, out string message)
        {
            message = "Sign-on component not installed.";
            throw new COMException(message, LoginCancelled);
        }

        /// <summary>No session is ever opened, so there is nothing to end.</summary>
        public void LogOff()
        {
        }
    }
}
