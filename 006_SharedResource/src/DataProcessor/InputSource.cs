/*
 * Resolves file names against a local root folder and gives out a FileSource for each one. The
 * folder's existence is recorded once, when the object is built.
 */
using System;
using System.IO;

namespace Shared.Resource.DataProcessor
{
    public class InputSource : IInputSource
    {
        public InputSource(string rootFolder)
        {
            if (string.IsNullOrEmpty(rootFolder))
            {
                throw new ArgumentNullException("rootFolder");
            }

            this.RootFolder = rootFolder;
            // This is a snapshot taken at construction, and it is not updated if the folder is
            // created or deleted later.
            this.RootFolderExists = Directory.Exists(this.RootFolder);
        }

        public string RootFolder { get; private set; }

        public bool RootFolderExists { get; private set; }

        public ISource GetFileSource(string fileName)
        {
            // No existence check happens here, so a missing file only fails when the FileSource
            // reads it.
            return new FileSource(this.GetFilePath(fileName));
        }

        public string GetFilePath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // With root "C:\data" and "a.csv", this gives "C:\data\a.csv". A rooted fileName
            // replaces the root entirely.
            return Path.Combine(this.RootFolder, fileName);
        }

        public bool FileExists(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            return File.Exists(this.GetFilePath(fileName));
        }
    }
}
