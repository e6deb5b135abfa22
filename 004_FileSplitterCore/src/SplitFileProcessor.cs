/*
 * Splits a CSV file across the profile directories in chunks. Each WriteRecords call reads up to
 * ChunkSize records, groups them by SIS ID through the shared PartitionService, and appends each
 * group to the matching profile file. A call returns true after writing a chunk and false once the
 * reader is exhausted, at which point the reader is disposed.
 */
namespace FileSplitter.Core
{
    public class SplitFileProcessor : IFileProcessor
    {
        private string fileName;
        private string folderPath;
        private CSVFileReader csvReader;
        private PartitionService partitioner;
        private static int ChunkSize = 50000;

        public SplitFileProcessor(string fileName,string folderPath,PartitionService partitioner)
        {
            this.fileName = fileName;
            this.folderPath = folderPath;
            this.partitioner = partitioner;

            csvReader= new CSVFileReader(folderPath + "\\" + fileName);
        }

        public bool WriteRecords(int partitions)
        {
            // For example, 120000 rows take three calls that return true (50000, 50000 and 20000
            // rows) and a fourth call that finds no rows and returns false.
            var records = csvReader.ReadCSVRecordChunk(ChunkSize);
            if(records.Count==0)
            {
                csvReader.Dispose();
                return false;
            }
            string pathTemplate = partitioner.GetDirectoryTemplate();
            // The buckets in outputRecords are in the same order as the 1-based directory numbers,
            // so bucket index partition matches the directory partition+1.
            var outputRecords = partitioner.MapRecordsToDir(records);


            for (var partition = 0; partition < partitions; partition++)
            {
                var pathToWriteFile = string.Format(pathTemplate, partition+1) + "\\" + fileName;

                var writer = new CSVFileWriter(pathToWriteFile);
                // A bucket can be empty for a chunk, and its file then keeps whatever it already
                // contains.
                writer.AppendCSVRecordChunk(outputRecords[partition]);
            }
            return true;
        }
    }
}
