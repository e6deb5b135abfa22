/*
 * Defines one step of file output that callers repeat while it returns true.
 */
namespace FileSplitter.Core
{
    public interface IFileProcessor
    {
        bool WriteRecords(int partitions);
    }
}
