/*
 * Plain pair of a CSV generation run type and a data source type.
 */
namespace Shared.Resource.Asm
{
    using Shared.Core.ProfileSync;
    using Shared.Resource.SISService;

    public class AsmServiceBusParameters
    {
        public CsvGenerationRunType RunType { get; set; }

        public DataSourceType DataSource { get; set; }
    }
}
