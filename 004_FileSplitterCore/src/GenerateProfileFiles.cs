/*
 * Builds the per-profile output for a folder of CSV files. One PartitionService is shared by every
 * processor, so all outputs go into the same set of timestamped profile directories. Generate
 * splits the four user files first and then duplicates the two shared files. Each file is driven
 * by WriteContents, which calls its processor repeatedly until the processor reports that no work
 * is left.
 */
using System.Collections.Generic;
using CsvHelper;
using CsvHelper.Configuration;

namespace FileSplitter.Core
{
    public class GenerateProfileFiles
    {
        private string folderPath;
        private int numberOfProfiles;
        private PartitionService partitioner;
        List<string> filesToDuplicate;
        List<string> filesToSplit;

        /// <summary>
        /// The partition service is created with numberOfProfiles, and the same count is later
        /// passed to every WriteRecords call. The two must match, because SplitFileProcessor
        /// indexes the partitioner's buckets by that count.
        /// </summary>
        public GenerateProfileFiles(string path, int numberOfProfiles)
        {
            this.folderPath = path;
            this.numberOfProfiles = numberOfProfiles;
            this.partitioner = new PartitionService(folderPath, numberOfProfiles);
            filesToDuplicate = new List<string>() { "school.csv", "section.csv" };
            filesToSplit = new List<string>() { "student.csv", "teacher.csv", "studentenrollment.csv", "teacherroster.csv" };
        }


        public PartitionService GetPartitioner()
        {
            return partitioner;
        }
        public void Generate()
        {
            SplitUserFiles();
            DuplicateFiles();
        }

        private void DuplicateFiles()
        {
            foreach(var fileName in filesToDuplicate)
            {
                var fileProcessor = new DuplicateFileProcessor(fileName, folderPath, partitioner);

                WriteContents(fileName, fileProcessor);
            }
        }

        private void SplitUserFiles()
        {
            foreach (var fileName in filesToSplit)
            {
                // The header-only files must exist before the split processor appends chunks to
                // them. This call also creates the profile directories.
                partitioner.CreateFileInOutputDirectories(fileName);
                
                var fileProcessor = new SplitFileProcessor(fileName, folderPath, partitioner);

                WriteContents(fileName, fileProcessor);
            }
        }
        
        /// <summary>
        /// Each WriteRecords call does one unit of work. The do-while loop runs it at least once
        /// and keeps going while the processor returns true.
        /// </summary>
        public void WriteContents(string fileName, IFileProcessor fileProcessor)
        {
            bool isMore = false;
            do
            {
                isMore = fileProcessor.WriteRecords(numberOfProfiles);
            } while (isMore);
        }
    }
}
