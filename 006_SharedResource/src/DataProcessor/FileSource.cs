using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace Shared.Resource.DataProcessor
{
    public class FileSource : ISource
    {
        private const string FileDataDelimiter = ",";

        private string filePath;

        public FileSource(string filePath, string delimiter = FileDataDelimiter)
        {
            this.filePath = filePath;
            this.Delimiter = delimiter;
        }

        public long Size
        {
            get
            {
                return System.IO.File.ReadAllBytes(this.filePath).Length;
            }
        }

        public string Delimiter { get; set; }

        public string FilePath
        {
            get { return this.filePath; }
        }

        public TextFieldParser GetParser()
        {
            return new TextFieldParser(this.filePath);
        }

        /// <summary>
        /// Gets the row parser.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="takeAllRows">If passed false = it will only take the length until the end of last row. Useful for calculating Offset of next row.
        ///  if true = Takes all the data, even if its the end of the data.</param>
        public TextFieldParserResource GetRowParser(long offset, long length, bool takeAllRows)
        {
            using (var fs = new FileStream(this.filePath, FileMode.Open, FileAccess.Read))
            {
                if (offset > fs.Length)
                {
                    throw new IndexOutOfRangeException("Offset higher than the file size.");
                }

                byte[] largeFileBuffer = new byte[fs.Length];
                fs.Read(largeFileBuffer, 0, (int)fs.Length);

                byte[] blobData = new byte[length];
                Array.Copy(largeFileBuffer, offset, blobData, 0, length);

                // find the start of last line 
                var returnLength = length - 1;
                if (!takeAllRows)
                {
                    var eolCharacterAsByte = Encoding.ASCII.GetBytes("\n")[0];
                    returnLength = Array.LastIndexOf(blobData, eolCharacterAsByte);
                }

                if (returnLength == -1)
                {
                    throw new Exception("No end of line character found, cannot return GetRowParser");
                }

                var blobDataStream = new MemoryStream();
                blobDataStream.Write(blobData, 0, (int)returnLength + 1);
                blobDataStream.Position = 0;

                return new TextFieldParserResource
                {
                    TextFieldParser = new TextFieldParser(blobDataStream),

                    // Calculate last row offset, so that we know
                    LastRowOffset = returnLength + offset,
                };
            }
        }

        /// <summary>
        /// Returns the filename in the uri
        /// </summary>
        public string GetFileName()
        {
            var segments = this.filePath.Split('\\', '/');
            return segments.Last();
        }

        public DateTimeOffset GetLastModifiedDateTimeOffset()
        {
            return DateTime.UtcNow;
        }
    }
}
