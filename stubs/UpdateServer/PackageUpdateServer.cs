// Stand-in for the vendor's package update server, which cannot be had here: a small HTTP server
// on 127.0.0.1 that serves the files of a folder (GET and HEAD, 404 for a missing file), as the
// download manager reads them: <address>/updates/<content folder>/packages.dictionary, its .chk
// hash, the package files, ContentFolders.xml and ToolHintFile.xml.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace UpdateServer
{
    public sealed class PackageUpdateServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;

        public PackageUpdateServer(string rootFolder, int port)
        {
            this.root = Path.GetFullPath(rootFolder);
            this.Address = "http://127.0.0.1:" + port;
            this.listener.Prefixes.Add(this.Address + "/");
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true, Name = "UpdateServer" }.Start();
        }

        /// <summary>
        /// The server address, for example "http://127.0.0.1:8123", without a closing slash.
        /// </summary>
        public string Address { get; }

        public void Dispose()
        {
            this.listener.Close();
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                using (var response = context.Response)
                {
                    var path = Path.GetFullPath(Path.Combine(this.root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                    if (!path.StartsWith(this.root, StringComparison.Ordinal) || !File.Exists(path))
                    {
                        response.StatusCode = 404;
                        continue;
                    }

                    var bytes = File.ReadAllBytes(path);
                    response.ContentLength64 = bytes.Length;
                    if (context.Request.HttpMethod != "HEAD")
                    {
                        response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
        }
    }
}
