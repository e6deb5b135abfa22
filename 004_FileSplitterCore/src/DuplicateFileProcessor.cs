/*
 * Copies one input file unchanged into every profile directory, creating each directory that is
 * missing. A single WriteRecords call does all of the copying.
 */
using System.IO;

namespace FileSplitter.Core
{
    public class DuplicateFileProcessor : IFileProcessor
    {
        private string fileName;
        private string folderPath;
        private PartitionService partitioner;
        private CSVFileReader csvReader;

        public DuplicateFileProcessor (string fileName, string folderPath, PartitionService partitioner)
        {
            this.fileName = fileName;
            this.folderPath = folderPath;
            this.partitioner = partitioner;
            // Opening a reader here makes a missing source file fail at construction. The reader
            // is not used for copying.
            csvReader = new CSVFileReader(folderPath + "\\" + fileName);
        }

        public bool WriteRecords(int partitions)
        {
            // The reader is released before copying, so the source file is no longer held open by
            // this object when File.Copy reads it.
            csvReader.Dispose();
            string pathTemplate = partitioner.GetDirectoryTemplate();
            for (var partition = 0; partition < partitions; partition++)
            {
                // Partition numbers are 1-based in directory names. For example, with 2 partitions
                // the directories are profile1_ and profile2_, each followed by the time suffix.
                var profileDirPath = string.Format(pathTemplate, (partition+1));

                if (!Directory.Exists(profileDirPath))
                {
                    Directory.CreateDirectory(profileDirPath);
                }

                var pathToWriteFile = profileDirPath + "\\" + fileName;

                // The final argument allows a copy from an earlier run to be overwritten.
                File.Copy(folderPath + "\\" + fileName, pathToWriteFile, true);
            }

            // Returning false ends the loop in WriteContents after this single pass.
            return false;
        }
    }
}
