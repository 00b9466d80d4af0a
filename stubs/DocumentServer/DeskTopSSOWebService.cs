// Stand-in for the document server, written from the client's calls. The sign-on web service
// (DeskTopSSO/DeskTopSSOWebService.asmx): checks a user's password and issues the session token
// that the other services take as DskTSSOAuth.
using System;
using System.Web.Services;
using System.Xml.Linq;

namespace DocumentServer
{
    [WebService(Namespace = "http://profxdocument/services/DeskTopSSOWebService")]
    [WebServiceBinding(Name = "DeskTopSSOWebServiceSoap", Namespace = "http://profxdocument/services/DeskTopSSOWebService")]
    public class DeskTopSSOWebService : WebService
    {
        /// <summary>
        /// On success token is the new session and xmlResponse the user's access rights, of which
        /// the client reads accessRights/accessFunctions/user/userId; otherwise message says why.
        /// </summary>
        [WebMethod]
        public bool AuthenticateUser(string userId, string password, string applicationName, ref string token, ref string xmlResponse, ref string message)
        {
            lock (Store.Sync)
            {
                User user = Store.Authenticate(userId, password);
                if (user == null)
                {
                    token = string.Empty;
                    xmlResponse = string.Empty;
                    message = "Invalid user id or password.";
                    return false;
                }
                token = Store.NewSession(user);
                xmlResponse = new XElement("DeskTopSSO", new XElement("accessRights", new XElement("accessFunctions", new XElement("user",
                    new XElement("userId", user.UserId), new XElement("firstName", user.FirstName), new XElement("lastName", user.LastName),
                    new XElement("accountId", user.AccountId), new XElement("officeId", user.OfficeId))))).ToString();
                message = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// sessionExpired is false while the token's session is alive.
        /// </summary>
        [WebMethod]
        public void CheckSessionTimeout(string token, ref bool sessionExpired, ref string message)
        {
            lock (Store.Sync)
                sessionExpired = Store.FindSession(token) == null;
            message = sessionExpired ? "Your session has expired." : string.Empty;
        }
    }
}
