/*
 * Text input contract: a size, a settable delimiter, a full TextFieldParser, a row parser over an
 * offset and length, a file name and a last-modified time.
 */
namespace Shared.Resource.DataProcessor
{
    using System;

    using Microsoft.VisualBasic.FileIO;
    
    public interface ISource
    {
        long Size { get; }

        string Delimiter { get; set; }

        TextFieldParser GetParser();

        TextFieldParserResource GetRowParser(long offset, long length, bool takeAllRows);

        string GetFileName();

        DateTimeOffset GetLastModifiedDateTimeOffset();
    }
}
