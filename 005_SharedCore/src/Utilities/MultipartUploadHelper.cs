/*
 * Reads a multipart form request into files under the system temp path plus form fields, and owns
 * those files until it is disposed. Instances come only from the async Create. FileData and
 * FormData pass straight through to the provider that was filled during that read, and Dispose
 * deletes the saved files.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace Shared.Core.Utilities
{
    public class MultipartUploadHelper : IDisposable
    {
        private readonly MultipartFormDataStreamProvider _streamProvider;

        public Collection<MultipartFileData> FileData
        {
            get { return _streamProvider.FileData; }
        }

        public System.Collections.Specialized.NameValueCollection FormData
        {
            get { return _streamProvider.FormData; }
        }

        public static async Task<MultipartUploadHelper> Create(HttpRequestMessage request)
        {
            var streamProvider = new MultipartFormDataStreamProvider(Path.GetTempPath());
            try
            {
                await request.Content.ReadAsMultipartAsync(streamProvider);
            }
            catch
            {
                // Any read failure, including a body that is not multipart, becomes a 415
                // response, and the original exception is discarded. Files saved before the
                // failure are deleted.
                new MultipartUploadHelper(streamProvider).Dispose();
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            return new MultipartUploadHelper(streamProvider);
        }

        private MultipartUploadHelper(MultipartFormDataStreamProvider streamProvider)
        {
            Check.IfNull(streamProvider).ThrowArgumentException("streamProvider");
            _streamProvider = streamProvider;
        }

        public void Dispose()
        {
            foreach (var file in _streamProvider.FileData)
            {
                try
                {
                    // Each delete is tried on its own, so one failure does not stop the remaining
                    // files from being removed.
                    File.Delete(file.LocalFileName);
                }
                catch
                {
                    // Fail silently
                }
            }
        }
    }
}
