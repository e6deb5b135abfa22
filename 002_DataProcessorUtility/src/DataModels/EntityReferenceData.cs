/*
 * Pairs a parent identifier with the identifier of one entity it references.
 */
namespace DataProcessor.Utility.DataModels
{
    public class EntityReferenceData
    {
        public string ParentSourceId { get; set; }
        public string ReferenceSourceId { get; set; }
    }
}
