/*
 * Base for JSON resource wrappers; each subclass serializes just its entity list.
 */
namespace DataProcessor.Utility.PowerSchool
{
    public abstract class EntitiesResource
    {
        public abstract string SerializeEntities();
    }
}
