/*
 * Reads a CSV file from disk in stages through CsvHelper, using the invariant culture. The
 * constructor opens the file and keeps one reader for the object's lifetime, so each later call
 * continues where the previous one stopped. Callers can read the header once, then pull records in
 * chunks until an empty chunk shows the end of the file, and finally call Dispose to release the
 * file.
 */
using System;
using System.IO;
using System.Globalization;
using CsvHelper;
using System.Collections.Generic;

namespace FileSplitter.Core
{
    public class CSVFileReader: IDisposable
    {
        private StreamReader streamReader;
        private CsvReader csvReader;
        private string filePath;

        public CSVFileReader(string filePath)
        {
            this.filePath = filePath;
            // The file is checked before any stream is opened, so a missing path fails here with
            // the path in the message rather than later during a read.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("File " + filePath + " does not exist.");
            }

            streamReader= new StreamReader(filePath);
            csvReader = new CsvReader(streamReader, CultureInfo.InvariantCulture);
        }

        public string[] ReadCSVHeader()
        {
            csvReader.Read();
            csvReader.ReadHeader();
            return csvReader.Context.HeaderRecord;
        }

        /// <summary>
        /// Each record comes back as a dynamic object. The list holds at most chunkSize records and
        /// is shorter only when the file ends first, so an empty list means nothing was left to
        /// read.
        /// </summary>
        public List<dynamic> ReadCSVRecordChunk(int chunkSize)
        {
            var records = new List<dynamic>();
            for (int i = 0; i < chunkSize; i++)
            {
                if (!csvReader.Read())
                {
                    break;
                }
                var record = csvReader.GetRecord<dynamic>();
                records.Add(record);
            }

            return records;
        }

        public void Dispose()
        {
            // The CSV reader is disposed before the underlying stream is closed. The null checks
            // cover a reader that was never fully set up.
            csvReader?.Dispose();
            streamReader?.Close();
        }
    }
}
