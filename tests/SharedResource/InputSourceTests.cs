/*
 * Checks the two input sources that hand out CSV files: a folder on disk, and a set of blobs
 * reached by URI that a loopback server serves from the same temporary folder. Each test reads the
 * 29-byte student file both whole and in byte windows, and flattens the parser output with the
 * Rows helper so it can be compared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BlobServer;
using Microsoft.VisualBasic.FileIO;
using Shared.Resource.DataProcessor;
using Xunit;

namespace Tests.SharedResource
{
    public class InputSourceTests : IDisposable
    {
        /// <summary>
        /// Byte counts used by the offsets below: the header is 12 bytes, "1,Ann\n" 6, "2,Bob\n" 6
        /// and "3,Cy\n" 5, so the file is 29 bytes and the second data row starts at offset 18.
        /// </summary>
        private const string Content = "SIS ID,Name\n1,Ann\n2,Bob\n3,Cy\n";

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// GUID-named folder and never sees another test's files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "inputs_" + Guid.NewGuid().ToString("N"));

        public InputSourceTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "student.csv"), Content);
        }

        public void Dispose()
        {
            // The delete is recursive because the folder still holds student.csv.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Disposes the parser it is given, so each parser is read once and then closed. The fields
        /// of a row are joined with "|" so that a whole row compares as a single string.
        /// </summary>
        private static List<string> Rows(TextFieldParser parser)
        {
            var rows = new List<string>();
            using (parser)
            {
                parser.SetDelimiters(",");
                while (!parser.EndOfData)
                {
                    rows.Add(string.Join("|", parser.ReadFields()));
                }
            }

            return rows;
        }

        [Fact]
        public void FolderSourceReadsItsFilesWholeAndByRows()
        {
            var input = new InputSource(folder);

            var source = input.GetFileSource("student.csv");
            var firstRows = source.GetRowParser(0, 20, false);

            Assert.True(input.RootFolderExists && input.FileExists("student.csv"));
            Assert.False(input.FileExists("teacher.csv"));
            Assert.False(new InputSource(Path.Combine(folder, "missing")).RootFolderExists);
            Assert.Equal((29L, "student.csv", ","), (source.Size, source.GetFileName(), source.Delimiter));
            Assert.Equal(new[] { "SIS ID|Name", "1|Ann", "2|Bob", "3|Cy" }, Rows(source.GetParser()));
            // The first 20 bytes hold the header, "1,Ann\n" and two bytes of the next row. The
            // last whole row ends at the newline at offset 17, so only two rows come back and the
            // next window must start at 18.
            Assert.Equal(17, firstRows.LastRowOffset);
            Assert.Equal(new[] { "SIS ID|Name", "1|Ann" }, Rows(firstRows.TextFieldParser));
            // Bytes 18 through 28 are the rest of the file, which holds exactly the last two rows.
            Assert.Equal(new[] { "2|Bob", "3|Cy" }, Rows(source.GetRowParser(18, 11, true).TextFieldParser));
        }

        [Fact]
        public void BlobSourceReadsItsBlobsFromTheStore()
        {
            using (var server = new LoopbackBlobServer(folder))
            {
                var input = new BlobInputSource();
                input.Add("Student.csv", server.GetBlobUri("student.csv"));

                // The blob was added as Student.csv and is looked up as STUDENT.csv and
                // student.CSV, so names match regardless of case. GetFileName still returns the
                // lower-case name from the blob URI.
                var source = input.GetFileSource("STUDENT.csv");
                var firstRows = source.GetRowParser(0, 20, false);

                Assert.True(input.FileExists("student.CSV"));
                Assert.False(input.FileExists("teacher.csv"));
                // An unknown name gives an empty path rather than null or an exception.
                Assert.Equal(string.Empty, input.GetFilePath("teacher.csv"));
                Assert.Equal((29L, "student.csv"), (source.Size, source.GetFileName()));
                Assert.Equal(new[] { "SIS ID|Name", "1|Ann", "2|Bob", "3|Cy" }, Rows(source.GetParser()));
                Assert.Equal(17, firstRows.LastRowOffset);
                Assert.Equal(new[] { "SIS ID|Name", "1|Ann" }, Rows(firstRows.TextFieldParser));
                Assert.Equal(new[] { "2|Bob", "3|Cy" }, Rows(source.GetRowParser(18, 11, true).TextFieldParser));
                // Only the date parts are compared, so the blob's reported time does not have to
                // match the file's write time to the tick.
                Assert.Equal(File.GetLastWriteTimeUtc(Path.Combine(folder, "student.csv")).Date, source.GetLastModifiedDateTimeOffset().UtcDateTime.Date);
            }
        }
    }
}
