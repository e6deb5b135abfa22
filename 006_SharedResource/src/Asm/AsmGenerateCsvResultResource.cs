/*
 * Resource reporting the outcome of a CSV export as one of three enum states, identified by the
 * fixed Rel name.
 */
namespace Shared.Resource.Asm
{
    using Shared.Core.Logging;

    public class AsmGenerateCsvResultResource : Resource
    {
        public const string RelName = "AsmGenerateCsvResultResource";

        public enum AsmExportResult
        {
            Complete,
            Incomplete,
            EncounteredError
        }

        public AsmExportResult Result { get; set; }

        public override string Rel => RelName;
    }
}
