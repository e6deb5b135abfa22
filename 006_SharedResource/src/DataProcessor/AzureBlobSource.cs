/*
 * Reads a blob by its absolute URI, which may carry a SAS token, and hands its contents to a
 * TextFieldParser. Each member builds a fresh CloudBlob and fetches its attributes, so nothing is
 * cached between calls. GetRowParser reads a byte window and reports where the next window should
 * start. A caller can loop on it, passing each LastRowOffset back as the next offset, to page
 * through a large blob in whole rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;
using Microsoft.WindowsAzure.Storage.Blob;

namespace Shared.Resource.DataProcessor
{
    public class AzureBlobSource : ISource
    {
        private const string FileDataDelimiter = ",";

        private readonly string blobUri;

        public AzureBlobSource(string blobAbsoluteUri, string delimiter = FileDataDelimiter)
        {
            this.blobUri = blobAbsoluteUri;
            this.Delimiter = delimiter;
        }

        public string Delimiter { get; set; }

        public long Size
        {
            get
            {
                // Every read makes a round trip to storage, so the value always reflects the
                // blob's current length.
                var cloudBlob = new CloudBlob(new Uri(this.blobUri));
                cloudBlob.FetchAttributes();
                return cloudBlob.Properties.Length;
            }
        }

        public DateTimeOffset GetLastModifiedDateTimeOffset()
        {
            var file = new CloudBlob(new Uri(this.blobUri));
            file.FetchAttributes();
            // A blob with no LastModified property reports DateTimeOffset.MinValue, so it sorts as
            // older than any real timestamp.
            return file.Properties.LastModified ?? DateTimeOffset.MinValue;
        }

        public TextFieldParser GetParser()
        {
            var cloudBlob = new CloudBlob(new Uri(this.blobUri));
            // FetchAttributes must run before BlobType is read, because a freshly built CloudBlob
            // does not yet know its type.
            cloudBlob.FetchAttributes();
            CloudBlob cloudBlobWithType;

            if (cloudBlob.BlobType != BlobType.AppendBlob)
            {
                // This is a block blob
                cloudBlobWithType = new CloudBlockBlob(new Uri(this.blobUri));
            }
            else
            {
                //This is an append blob
                cloudBlobWithType = new CloudAppendBlob(new Uri(this.blobUri));
            }

            // The whole blob is buffered in memory, so memory use grows with blob size.
            var blobDataStream = new MemoryStream();
            cloudBlobWithType.DownloadToStream(blobDataStream);

            // The stream position is reset so that the parser starts at the first byte and not at
            // the end of the downloaded data.
            blobDataStream.Position = 0;
            return new TextFieldParser(blobDataStream);
        }

        public TextFieldParserResource GetRowParser(long offset, long length, bool takeAllRows)
        {
            var cloudBlob = new CloudBlob(new Uri(this.blobUri));
            cloudBlob.FetchAttributes();
            CloudBlob cloudBlobWithType;

            if (cloudBlob.BlobType != BlobType.AppendBlob)
            {
                // This is a block blob
                cloudBlobWithType = new CloudBlockBlob(new Uri(this.blobUri));
            }
            else
            {
                //This is an append blob
                cloudBlobWithType = new CloudAppendBlob(new Uri(this.blobUri));
            }

            // we download the amount
            byte[] blobData = new byte[length];
            // The first download only locates the last newline inside the requested window.
            cloudBlobWithType.DownloadRangeToByteArray(blobData, 0, offset, length);

            // Find last eol, we want to return data that is rounded to a end of row
            long returnLength = length;
            if (!takeAllRows)
            {
                var eolCharacterAsByte = System.Text.Encoding.ASCII.GetBytes("\n")[0];
                // This is the index of the last '\n' within the window, so the second download
                // stops just before that newline. For example, with offset 1000, length 200 and
                // the last newline at index 150, the second download reads bytes 1000 to 1149, and
                // LastRowOffset becomes 1150.
                returnLength = Array.LastIndexOf(blobData, eolCharacterAsByte);
            }

            // This is reachable only when takeAllRows is false, because otherwise returnLength is
            // the full length.
            if (returnLength == -1)
            {
                throw new Exception("No end of line character found, cannot return GetRowParser");
            }

            // download the final data chunk used by the TextFieldParser
            var blobDataStream = new MemoryStream();
            cloudBlobWithType.DownloadRangeToStream(blobDataStream, offset, returnLength);
            blobDataStream.Position = 0;

            return new TextFieldParserResource
            {
                TextFieldParser = new TextFieldParser(blobDataStream),
            
                // Calculate last row offset, so that we know
                LastRowOffset = offset + returnLength,
            };
        }

        /// <summary>
        /// Returns the filename in the uri
        /// </summary>
        public string GetFileName()
        {
            // Everything after '?' (the SAS token) is dropped, then the last path segment is
            // taken, so ".../container/data.csv?sig=x" gives "data.csv".
            var blobNameWithSasToken = this.blobUri.Split('?').First();
            var segments = blobNameWithSasToken.Split('/');
            return segments.Last();
        }
    }
}
