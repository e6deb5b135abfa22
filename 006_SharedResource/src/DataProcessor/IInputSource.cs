namespace Shared.Resource.DataProcessor
{
    public interface IInputSource
    {
        /// <summary>
        /// Gets the root folder.
        /// </summary>
        string RootFolder { get; }
        
        /// <summary>
        /// Gets a value indicating whether root folder exists.
        /// </summary>
        bool RootFolderExists { get; }

        /// <summary>
        /// Gets the file source.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Source</returns>
        ISource GetFileSource(string fileName);

        /// <summary>
        /// Gets the file path.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>File path.</returns>
        string GetFilePath(string fileName);

        /// <summary>
        /// Checks whether file exists.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True if file exists, false otherwise.</returns>
        bool FileExists(string fileName);
    }
}
