// Stand-in for Azure blob storage: a loopback HTTP server that serves the files of one folder as the
// block blobs of one container, for the calls a blob reader makes: the blob's properties (HEAD) and
// whole or ranged reads (GET with a Range or x-ms-range header). Blob URLs are path-style,
// http://127.0.0.1:port/account/container/name, and name is the file's name in the folder.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BlobServer
{
    /// <summary>
    /// Serves the files of a folder as blobs on a loopback port until disposed.
    /// </summary>
    public sealed class LoopbackBlobServer : IDisposable
    {
        private const string AccountName = "devstoreaccount1";
        private const string ContainerName = "roster";

        private readonly string folder;
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread worker;

        public LoopbackBlobServer(string folder)
        {
            this.folder = folder;

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            this.ContainerUri = new Uri($"http://127.0.0.1:{port}/{AccountName}/{ContainerName}/");
            this.listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            this.listener.Start();
            this.worker = new Thread(this.Serve) { IsBackground = true };
            this.worker.Start();
        }

        /// <summary>
        /// Gets the URL of the container; a blob's URL is this followed by its file name.
        /// </summary>
        public Uri ContainerUri { get; }

        /// <summary>
        /// Gets the URL of the blob of a file in the folder.
        /// </summary>
        public string GetBlobUri(string fileName)
        {
            return new Uri(this.ContainerUri, Uri.EscapeDataString(fileName)).AbsoluteUri;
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
                    // The listener was closed.
                    return;
                }

                try
                {
                    this.Handle(context);
                }
                catch (Exception)
                {
                    // The client went away; serve the next request.
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>
        /// This stub never reads an Authorization header or a signature in the query, so any
        /// request is served, unlike Azure blob storage, which refuses unauthenticated requests to
        /// a private container.
        /// </summary>
        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            response.Headers["x-ms-request-id"] = Guid.NewGuid().ToString();
            response.Headers["x-ms-version"] = request.Headers["x-ms-version"] ?? "2018-03-28";

            var path = this.GetFilePath(request.Url);
            // Only HEAD and GET are served, and every other verb gets 405 here, whereas Azure blob
            // storage also takes writes such as a PUT that uploads a blob.
            if (request.HttpMethod != "HEAD" && request.HttpMethod != "GET")
            {
                this.Fail(response, 405, "UnsupportedHttpVerb");
                return;
            }

            if (path == null || !File.Exists(path))
            {
                this.Fail(response, 404, "BlobNotFound");
                return;
            }

            var content = File.ReadAllBytes(path);
            var lastModified = File.GetLastWriteTimeUtc(path);
            long start = 0;
            long end = content.Length - 1;
            var range = request.Headers["x-ms-range"] ?? request.Headers["Range"];
            var ranged = range != null && TryParseRange(range, content.Length, out start, out end);
            if (range != null && !ranged)
            {
                this.Fail(response, 416, "InvalidRange");
                return;
            }

            response.StatusCode = ranged ? 206 : 200;
            response.ContentType = "application/octet-stream";
            response.Headers["Last-Modified"] = lastModified.ToString("R", CultureInfo.InvariantCulture);
            response.Headers["ETag"] = "\"0x" + lastModified.Ticks.ToString("X", CultureInfo.InvariantCulture) + "\"";
            response.Headers["x-ms-blob-type"] = "BlockBlob";
            response.Headers["x-ms-lease-status"] = "unlocked";
            response.Headers["x-ms-lease-state"] = "available";
            response.Headers["Accept-Ranges"] = "bytes";
            if (ranged)
            {
                response.Headers["Content-Range"] = $"bytes {start}-{end}/{content.Length}";
            }

            var length = end - start + 1;
            response.ContentLength64 = length;
            if (request.HttpMethod == "GET")
            {
                response.OutputStream.Write(content, (int)start, (int)length);
            }
        }

        private string GetFilePath(Uri url)
        {
            var segments = url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length != 3 || segments[0] != AccountName || segments[1] != ContainerName)
            {
                return null;
            }

            var name = Uri.UnescapeDataString(segments[2]);
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ? null : Path.Combine(this.folder, name);
        }

        private void Fail(HttpListenerResponse response, int status, string errorCode)
        {
            response.StatusCode = status;
            response.Headers["x-ms-error-code"] = errorCode;
            response.ContentLength64 = 0;
        }

        private static bool TryParseRange(string header, long size, out long start, out long end)
        {
            start = 0;
            end = size - 1;
            if (!header.StartsWith("bytes=", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var parts = header.Substring("bytes=".Length).Split('-');
            if (parts.Length != 2 || !long.TryParse(parts[0], out start) || start >= size)
            {
                return false;
            }

            if (parts[1].Length > 0)
            {
                if (!long.TryParse(parts[1], out end) || end < start)
                {
                    return false;
                }

                end = Math.Min(end, size - 1);
            }

            return true;
        }
    }
}
