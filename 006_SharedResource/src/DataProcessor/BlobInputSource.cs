/*
 * Maps file names to blob URIs and gives out an AzureBlobSource for a registered name. Names are
 * lowercased on every add and lookup, so the lookup ignores case.
 */
using System;
using System.Collections.Generic;

namespace Shared.Resource.DataProcessor
{
    public class BlobInputSource : IInputSource
    {
        /// <summary>
        /// Keys are always stored lowercased, and values are absolute blob URIs that include their
        /// SAS token.
        /// </summary>
        private Dictionary<string, string> inputSource;

        public BlobInputSource()
        {
            this.inputSource = new Dictionary<string, string>();
        }

        public string RootFolder { get; private set; }

        public bool RootFolderExists { get; private set; }

        public ISource GetFileSource(string fileName)
        {
            // A name that was never added resolves to an empty path, which then reaches the
            // AzureBlobSource constructor unchanged.
            return new AzureBlobSource(this.GetFilePath(fileName.ToLower()));
        }

        public void Add(string fileName, string blobAbsoluteUri)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(blobAbsoluteUri))
            {
                throw new ArgumentNullException("blobAbsoluteUri");
            }

            // Adding a name a second time replaces its URI, so the last registration wins.
            if (!inputSource.ContainsKey(fileName.ToLower()))
            {
                inputSource.Add(fileName.ToLower(), blobAbsoluteUri);
            }
            else
            {
                inputSource[fileName.ToLower()] = blobAbsoluteUri;
            }
        }

        public string GetFilePath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(fileName) || !inputSource.ContainsKey(fileName.ToLower()))
            {
                // An unknown name gives an empty string rather than throwing, so callers should
                // check FileExists first.
                return string.Empty;
            }

            // the blob absolute uri also contains the SAS token
            return inputSource[fileName.ToLower()];
        }

        public bool FileExists(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            return inputSource.ContainsKey(fileName.ToLower());
        }
    }
}
