/*
 * Writes a CSV file in two phases through CsvHelper. WriteCSVHeader creates or truncates the file
 * and writes a single header row. AppendCSVRecordChunk then adds records to the end of the file.
 * Each call opens and closes its own stream, so the object holds only the path between calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using CsvHelper;
using CsvHelper.Configuration;

namespace FileSplitter.Core
{
    public class CSVFileWriter
    {
        private string filePath;

        public CSVFileWriter(string filePath)
        {
            this.filePath = filePath;
        }

        public void WriteCSVHeader(string[] header)
        {
            using (var writer = new StreamWriter(filePath))
            using (var csvWriter = new CsvWriter(writer, CultureInfo.InvariantCulture))
            {
                foreach(var headerElement in header)
                {
                    csvWriter.WriteField(headerElement);
                }

                csvWriter.NextRecord();
            }
        }

        public void AppendCSVRecordChunk(List<dynamic> records)
        {
            // Header output is turned off because the header row was already written once, so
            // appending several chunks does not repeat it.
            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = false,
            };

            // Append mode keeps earlier chunks and the header row. It also creates the file if it
            // does not exist yet.
            using (var fileStream = new FileStream(filePath, FileMode.Append))
            using(var writer = new StreamWriter(fileStream))
            using (var csvWriter = new CsvWriter(writer, csvConfig))
            {
                csvWriter.WriteRecords(records);
            }
        }
    }
}
