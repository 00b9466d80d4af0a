// Stand-in for the document server, written from the client's calls. Common ground of its web
// services: the caller's session token comes as the DskTSSOAuth query value, every call runs under
// the store's lock (a changing call that fails leaves the store as it was), and a failure goes
// back as a SOAP fault carrying the DocumentWebException detail that the client reads.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using MELRILIX.Document.Services.Entity;

namespace DocumentServer
{
    public abstract class ServiceBase : WebService
    {
        protected delegate T StoreCall<T>(Store store, User user);

        /// <summary>
        /// Runs a call for the signed-in user; a changing call (save) writes the store after it.
        /// </summary>
        protected T Run<T>(bool save, StoreCall<T> call)
        {
            try
            {
                lock (Store.Sync)
                {
                    User user = Store.CheckSession(Context.Request.QueryString["DskTSSOAuth"]);
                    try
                    {
                        T result = call(Store.Data, user);
                        if (save)
                            Store.Save();
                        return result;
                    }
                    catch
                    {
                        if (save)
                            Store.Load();
                        throw;
                    }
                }
            }
            catch (SoapException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw DocumentWebException.GetSoapException(ex, Context.Request.Url.GetLeftPart(UriPartial.Path));
            }
        }
    }
}
