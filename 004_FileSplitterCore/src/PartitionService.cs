/*
 * Decides which profile directory a record belongs to and prepares those directories. All profile
 * paths come from one template combining the input folder, a 1-based profile number and a
 * timestamp suffix fixed when the service is constructed. Records are grouped by hashing their SIS
 * ID, and CreateFileInOutputDirectories writes a header-only copy of a file into every profile
 * directory before records are appended to it.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace FileSplitter.Core
{
    public class PartitionService
    {
        private int numOfPartitions;
        private HashHelper hasher;
        private string inputFolder;
        public string DirectoryNameSuffix { get; set; }

        public PartitionService(string inputFolder,int numberOfPartitions)
        {
            this.numOfPartitions = numberOfPartitions;
            this.hasher = new HashHelper(numberOfPartitions);
            this.inputFolder = inputFolder;
            // The suffix is precise to the minute, so every directory produced by one instance
            // shares the same name suffix.
            DirectoryNameSuffix = DateTime.Now.ToString("yyyy_MM_dd_HH_mm");
        }


        public string GetDirectoryTemplate()
        {
            // The {0} placeholder is filled with the 1-based profile number through string.Format.
            return inputFolder + "\\" + "profile{0}_" + DirectoryNameSuffix;
        }

        /// <summary>
        /// Returns one list per partition, with list index i matching profile i+1. Every record
        /// must have a SIS ID field; that value is hashed to choose the record's list, so rows with
        /// the same SIS ID always land in the same profile.
        /// </summary>
        public List<List<dynamic>> MapRecordsToDir(List<dynamic> records)
        {
            var dirMap = new List<List<dynamic>>();
            for(int i=0;i < numOfPartitions; i++)
            {
                dirMap.Add(new List<dynamic>());
            }

            foreach(var record in records)
            {
                var recordFields = (record as IDictionary<string, object>);

                var bucket = hasher.GetBucket(recordFields["SIS ID"].ToString());

                dirMap[bucket].Add(record);
            }

            return dirMap;
        }

        public void CreateFileInOutputDirectories(string fileName)
        {
            // The reader only reads the header row and is disposed when the method returns.
            using var reader = new CSVFileReader(inputFolder + "\\" + fileName);
            string[] header = reader.ReadCSVHeader();

            string pathTemplate = GetDirectoryTemplate();
            for (var partition = 0; partition < numOfPartitions; partition++)
            {
                var profileDirPath = string.Format(pathTemplate, (partition + 1));

                if (!Directory.Exists(profileDirPath))
                {
                    Directory.CreateDirectory(profileDirPath);
                }

                // WriteCSVHeader truncates any existing file, so each call starts the file over
                // with only the header row.
                var writer = new CSVFileWriter(profileDirPath + "\\" + fileName);
                writer.WriteCSVHeader(header);
            }
        }
    }
}
