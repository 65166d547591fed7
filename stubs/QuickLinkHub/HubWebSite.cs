// Stands in for the maker's customer interop web site (IProductInformation.CustomerInteropWebSite): serves the files of the WebSite folder over HTTP on 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Brimeto.QuickLink.HubStandIn
{
    /// <summary>
    /// Answers GET /name with the file of that name in its folder (the interop scripts
    /// companywebsite.xml, onlinesupport.xml, emailtechsupport.xml, as CustomerInterop asks
    /// for them, and the pages they open); anything else is 404.
    /// </summary>
    public class HubWebSite : IDisposable
    {
        /// <summary>
        /// The port of the studio's default customer interop web site, 127.0.0.1:31959 (ProductInformationCore).
        /// </summary>
        public const int DefaultPort = 31959;

        /// <summary>
        /// The folder beside the hub that holds the site's files.
        /// </summary>
        public const string FolderName = "WebSite";

        private readonly string root;
        private readonly Action<string> report;
        private HttpListener listener;
        private Thread thread;

        /// <param name="root">The folder whose files are served.</param>
        /// <param name="report">Receives a line for each request.</param>
        public HubWebSite(string root, Action<string> report)
        {
            this.root = root;
            this.report = report ?? (text => { });
        }

        public int Port { get; private set; }

        /// <summary>
        /// Starts serving http://127.0.0.1:port/ (0 takes a free port); a port in use fails here.
        /// </summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                port = FreePort();
            }

            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Port = port;
            thread = new Thread(Serve) { IsBackground = true, Name = "QuickLinkHub web site" };
            thread.Start();
            report(string.Format("Customer interop web site stand-in serving {0} on http://127.0.0.1:{1}/", root, Port));
        }

        public void Dispose()
        {
            if (listener != null)
            {
                try
                {
                    listener.Stop();
                    listener.Close();
                }
                catch (ObjectDisposedException)
                {
                }

                listener = null;
            }

            if (thread != null)
            {
                thread.Join(2000);
                thread = null;
            }
        }

        private void Serve()
        {
            HttpListener serving = listener;
            while (serving.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = serving.GetContext();
                }
                catch (Exception)
                {
                    // Stopped.
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (Exception exception)
                {
                    report(string.Format("Web site request {0} failed: {1}", context.Request.Url, exception.Message));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            // Only a file of the folder itself: the name is taken without any directory part.
            string name = Path.GetFileName(Uri.UnescapeDataString(context.Request.Url.AbsolutePath));
            if (string.IsNullOrEmpty(name))
            {
                name = "index.htm";
            }

            string path = Path.Combine(root, name);
            using (HttpListenerResponse response = context.Response)
            {
                if (context.Request.HttpMethod == "GET" && File.Exists(path))
                {
                    byte[] content = File.ReadAllBytes(path);
                    response.StatusCode = 200;
                    response.ContentType = name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml; charset=utf-8" : "text/html; charset=utf-8";
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }

                report(string.Format("{0:HH:mm:ss} web site {1} {2}: {3}", DateTime.Now, context.Request.HttpMethod, context.Request.Url.PathAndQuery, response.StatusCode));
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
