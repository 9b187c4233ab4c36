// Stand-in for MiniHttpd: an HTTP server on HostName:Port (HttpListener) that serves the files under its root
// directory; the client tools serve pdf.js and the documents' PDF files with it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace MiniHttpd
{
    public class DriveDirectory
    {
        public DriveDirectory(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class HttpWebServer : IDisposable
    {
        private static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".html", "text/html" }, { ".htm", "text/html" }, { ".js", "application/javascript" }, { ".mjs", "application/javascript" },
            { ".css", "text/css" }, { ".json", "application/json" }, { ".pdf", "application/pdf" }, { ".png", "image/png" },
            { ".svg", "image/svg+xml" }, { ".properties", "text/plain" }
        };

        private HttpListener _listener;

        public string HostName { get; set; } = "localhost";

        public int Port { get; set; } = 80;

        public DriveDirectory Root { get; set; }

        public Uri ServerUri => new Uri("http://" + HostName + ":" + Port + "/");

        /// <summary>Listens on ServerUri; throws when the port is taken.</summary>
        public void Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(ServerUri.ToString());
            _listener.Start();
            _listener.BeginGetContext(OnContext, _listener);
        }

        public void Stop()
        {
            if (_listener != null && _listener.IsListening)
                _listener.Stop();
        }

        public void Dispose()
        {
            Stop();
            (_listener as IDisposable)?.Dispose();
        }

        private void OnContext(IAsyncResult result)
        {
            var listener = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnContext, listener);
            }
            catch (Exception)
            {
                return;
            }

            using (var response = context.Response)
            {
                // A folder's address serves its index.html; a path leaving the root is not found.
                var root = Path.GetFullPath(Root.Path);
                var file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                if (Directory.Exists(file))
                    file = Path.Combine(file, "index.html");
                if (!file.StartsWith(root, StringComparison.OrdinalIgnoreCase) || !File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }

                string type;
                response.ContentType = ContentTypes.TryGetValue(Path.GetExtension(file), out type) ? type : "application/octet-stream";
                var bytes = File.ReadAllBytes(file);
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}

namespace MiniHttpd.Aspx
{
    public class AspxAppDirectory : DriveDirectory
    {
        public AspxAppDirectory(string path) : base(path)
        {
        }
    }

    /// <summary>
    /// No ASP.NET is hosted: this server only serves files, just like HttpWebServer. So .aspx pages
    /// under an AspxAppDirectory are sent as application/octet-stream files rather than being run.
    /// </summary>
    public class AspxWebServer : HttpWebServer
    {
    }
}
