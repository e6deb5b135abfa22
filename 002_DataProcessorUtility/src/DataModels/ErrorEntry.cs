/*
 * Groups error messages into two lists, one for the source side and one for the target side.
 * ErrorEntry creates both lists itself and makes their setters private, so they are never null.
 * The generic ErrorEntity leaves its two lists for callers to assign.
 */
using System.Collections.Generic;

namespace DataProcessor.Utility.DataModels
{
    public class ErrorEntry
    {
        public ErrorEntry()
        {
            ErrorsInSource = new List<string>();
            ErrorsInTarget = new List<string>();
        }

        public List<string> ErrorsInSource { get; private set; }
        public List<string> ErrorsInTarget { get; private set; }
    }

    public class ErrorEntity<T>
    {
        public List<T> SourceErrorList { get; set; }
        public List<T> AADErrorList { get; set; }
    }
}
