/*
 * Checks MultipartUploadHelper.Create. The test expects it to save file parts to local files,
 * expose plain fields through FormData, and delete the saved files when disposed. Content that is
 * not multipart must raise an HttpResponseException with UnsupportedMediaType. A body that ends
 * partway through a part must leave none of the files already saved in the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using Shared.Core.Utilities;
using Xunit;

namespace Tests.SharedCore
{
    [Collection(SharedCoreCollection.Name)]
    public class MultipartUploadTests
    {
        [Fact]
        public async Task Upload_SavesFilesAndFieldsAndDeletesTheFilesOnDispose()
        {
            var content = new MultipartFormDataContent
            {
                { new StringContent("SIS ID,Name\n1,North\n"), "file", "school.csv" },
                { new StringContent("North"), "profile" },
            };
            string savedFile;

            using (var upload = await MultipartUploadHelper.Create(new HttpRequestMessage(HttpMethod.Post, "http://localhost/upload") { Content = content }))
            {
                savedFile = upload.FileData.Single().LocalFileName;
                Assert.Equal("SIS ID,Name\n1,North\n", File.ReadAllText(savedFile));
                Assert.Equal("North", upload.FormData["profile"]);
            }

            // Holds only once the using block has disposed the upload.
            Assert.False(File.Exists(savedFile));
        }

        [Fact]
        public async Task Upload_OfAnythingButMultipartIsUnsupported()
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/upload") { Content = new StringContent("SIS ID,Name") };

            var error = await Assert.ThrowsAsync<HttpResponseException>(() => MultipartUploadHelper.Create(request));

            Assert.Equal(HttpStatusCode.UnsupportedMediaType, error.Response.StatusCode);
        }

        [Fact]
        public async Task Upload_CutOffAfterAFileLeavesNoSavedFileBehind()
        {
            var marker = Guid.NewGuid().ToString();
            // A hand-built body with boundary b: a complete file part holding a unique marker,
            // then a field part cut off without its closing boundary.
            var content = new StringContent($"--b\r\nContent-Disposition: form-data; name=\"file\"; filename=\"school.csv\"\r\n\r\n{marker}\r\n--b\r\nContent-Disposition: form-data; name=\"profile\"\r\n\r\nNor");
            content.Headers.ContentType = MediaTypeHeaderValue.Parse("multipart/form-data; boundary=b");
            // Snapshot of existing BodyPart_ files, so files left by other runs are not counted.
            var before = Directory.GetFiles(Path.GetTempPath(), "BodyPart_*");

            await Assert.ThrowsAsync<HttpResponseException>(() => MultipartUploadHelper.Create(new HttpRequestMessage(HttpMethod.Post, "http://localhost/upload") { Content = content }));

            // New files are matched by the marker content, which ties any leftover file to this
            // upload alone.
            Assert.DoesNotContain(Directory.GetFiles(Path.GetTempPath(), "BodyPart_*").Except(before), file => File.ReadAllText(file) == marker);
        }
    }
}
