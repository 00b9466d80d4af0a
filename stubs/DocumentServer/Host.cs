// Stand-in for the document server, written from the client's calls. This is its console host:
// the stock ASP.NET servers do not start on this Mono, so an HttpListener on 127.0.0.1 hands each
// request for the site's .asmx services and .ashx handlers to HttpRuntime, in an ASP.NET
// application domain whose root is the folder of this program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace DocumentServer
{
    public static class Program
    {
        /// <summary>
        /// DocumentServer.exe [port [data folder]]; the port defaults to 8086 and the data folder
        /// to "data" beside the program, filled from the shipped seed on first start. When ASP.NET
        /// unloads the application (its web.config or bin folder changed) it is started again.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8086;
            string site = AppDomain.CurrentDomain.BaseDirectory;
            string data = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(site, "data"));
            while (true)
            {
                try
                {
                    Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
                    host.Start(port, data);
                    Console.WriteLine("Document server on http://127.0.0.1:{0}/, data in {1}", port, data);
                    host.WaitForUnload();
                }
                catch (AppDomainUnloadedException)
                {
                }
                catch (ThreadAbortException)
                {
                    // the unload may also abort this thread while it waits in the application
                    Thread.ResetAbort();
                }
                Console.WriteLine("The site was unloaded; starting it again.");
            }
        }
    }

    /// <summary>
    /// Lives in the ASP.NET application domain and listens there, so that every request runs
    /// next to the store.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        private HttpListener _listener;
        private readonly ManualResetEvent _unloaded = new ManualResetEvent(false);

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Start(int port, string dataFolder)
        {
            Store.Open(dataFolder, Path.Combine(HttpRuntime.AppDomainAppPath, "seed"));
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            AppDomain.CurrentDomain.DomainUnload += delegate { _listener.Close(); _unloaded.Set(); };
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void WaitForUnload()
        {
            _unloaded.WaitOne();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    ThreadPool.QueueUserWorkItem(Serve, _listener.GetContext());
                }
            }
            catch (HttpListenerException)
            {
                // closed as the application unloads
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Only services and handlers are served; the data and seed folders under the site root
        /// never are. A plain GET of a service answers at once, which is how the client tells
        /// that the server is up.
        /// </summary>
        private static void Serve(object state)
        {
            HttpListenerContext context = (HttpListenerContext)state;
            try
            {
                string extension = Path.GetExtension(context.Request.Url.AbsolutePath).ToLowerInvariant();
                if (extension != ".asmx" && extension != ".ashx")
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                }
                else if (extension == ".asmx" && context.Request.HttpMethod == "GET" && context.Request.Url.Query.Length == 0)
                {
                    byte[] page = System.Text.Encoding.UTF8.GetBytes("<html><body>" + context.Request.Url.AbsolutePath + " is running.</body></html>");
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.ContentLength64 = page.Length;
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                }
                else
                {
                    HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.Abort();
            }
        }
    }

    /// <summary>
    /// One HttpListener request as ASP.NET sees it: the whole path names the file (the base class
    /// would take all after the first folder as path info). The body is read in full up front and
    /// the answer is kept until the end, when it goes out with its length.
    /// </summary>
    internal class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext _context;
        private readonly string _path;
        private readonly byte[] _body;
        private readonly MemoryStream _output = new MemoryStream();

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(string.Empty, context.Request.Url.Query.TrimStart('?'), null)
        {
            _context = context;
            _path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            _body = body.ToArray();
        }

        public override string GetUriPath() { return _path; }
        public override string GetFilePath() { return _path; }
        public override string GetPathInfo() { return string.Empty; }
        public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, _path.TrimStart('/').Replace('/', Path.DirectorySeparatorChar)); }
        public override string GetHttpVerbName() { return _context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + _context.Request.ProtocolVersion; }
        public override string GetRawUrl() { return _context.Request.RawUrl; }
        public override string GetRemoteAddress() { return _context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return _context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return _context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return _context.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return _context.Request.Url.Host; }
        public override string GetKnownRequestHeader(int index) { return _context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return _context.Request.Headers[name]; }
        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override int GetPreloadedEntityBodyLength() { return _body.Length; }
        public override int GetTotalEntityBodyLength() { return _body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> headers = new List<string[]>();
            foreach (string name in _context.Request.Headers.AllKeys)
            {
                if (GetKnownRequestHeaderIndex(name) < 0)
                    headers.Add(new string[] { name, _context.Request.Headers[name] });
            }
            return headers.ToArray();
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _context.Response.StatusCode = statusCode;
            _context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        /// <summary>
        /// The listener sets the length, framing and connection headers itself.
        /// </summary>
        public override void SendUnknownResponseHeader(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-type":
                    _context.Response.ContentType = value;
                    break;
                case "content-length":
                case "transfer-encoding":
                case "connection":
                case "keep-alive":
                case "server":
                case "date":
                    break;
                default:
                    _context.Response.AppendHeader(name, value);
                    break;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _output.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Position = offset;
                byte[] data = new byte[length < 0 ? file.Length - offset : length];
                SendResponseFromMemory(data, file.Read(data, 0, data.Length));
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            _context.Response.ContentLength64 = _output.Length;
            _output.WriteTo(_context.Response.OutputStream);
            _context.Response.Close();
        }
    }
}
