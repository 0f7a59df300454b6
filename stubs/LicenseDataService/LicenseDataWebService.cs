// Stand-in for the vendor's licence-data web service, which cannot be had here: a small HTTP
// server on 127.0.0.1 that accepts the JSON documents the package manager's tray posts and keeps
// them, in the order received; any other request gets 405.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace LicenseDataService
{
    public sealed class LicenseDataWebService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> documents = new List<string>();

        public LicenseDataWebService(int port)
        {
            this.Address = "http://127.0.0.1:" + port + "/softwareinfo/logdata.php";
            this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true, Name = "LicenseDataService" }.Start();
        }

        public string Address { get; }

        /// <summary>
        /// Waits until a document has come, at most the given time; null when none came.
        /// </summary>
        public string WaitForDocument(TimeSpan timeout)
        {
            lock (this.documents)
            {
                if (this.documents.Count == 0)
                {
                    Monitor.Wait(this.documents, timeout);
                }
                return this.documents.Count > 0 ? this.documents[0] : null;
            }
        }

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
                    if (context.Request.HttpMethod != "POST")
                    {
                        response.StatusCode = 405;
                        continue;
                    }

                    string document;
                    using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
                    {
                        document = reader.ReadToEnd();
                    }

                    lock (this.documents)
                    {
                        this.documents.Add(document);
                        Monitor.PulseAll(this.documents);
                    }
                }
            }
        }
    }
}
