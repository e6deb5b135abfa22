/*
 * Contract for a definition that states which extractor type it uses.
 */
namespace Shared.Resource.SISInventory.Models.Extraction
{
    public interface IExtractorDefinition
    {
        ExtractorType ExtractorType { get; set; }
    }
}
