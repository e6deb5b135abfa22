/*
 * Contract for turning source files, for a given tenant and instance, into a dictionary of
 * strings, using a conversion schema.
 */
using Shared.Resource;
using Shared.Resource.DataProcessor;
using System.Collections.Generic;

namespace DataProcessor.Utility
{
    public interface ICSVToContentConverter
    {
        Dictionary<string, string> Convert(
            string tenantId,
            string instanceId,
            IEnumerable<ISource> sourceFiles,
            DataConversionResource fileConversionSchema);
    }
}
