namespace Shared.Resource.SISInventory.Models.Extraction
{
    /// <summary>
    /// Defines the extractor types
    /// </summary>
    public enum ExtractorType
    {
        DelimitedDataExtractor,
        XmlDataExtractor,
        PowerSchool,
        Clever,
        OneRosterAPI,
        GoogleDirectory
    }
}
