/*
 * Defines REST extraction configuration. A JsonDataDefinition maps a named value to a JSON path
 * and a CLR type, with optional child definitions. IsValid checks the definition itself and then
 * each of its direct children for a name, a path and a type, and gathers every error.
 * RestExtractorDefinition groups these definitions by resource key along with resource URLs and
 * extraction parameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Resource.SISService;

namespace Shared.Resource.SISInventory.Models.Extraction
{
    public class JsonDataDefinition
    {
        private const string NameIsEmptyError = "Name of property is empty";

        private const string JsonPathIsEmptyError = "JsonPath of property {0} is empty";

        private const string ValueTypeIsNullError = "ValueType of property {0} is null";

        private const string LogValidationErrors = "Validation of JSON definition failed with following errors: {0}";

        public string Name { get; set; }

        public string JsonPath { get; set; }

        public System.Type ValueType { get; set; }

        public IList<JsonDataDefinition> PropertyDefinitions { get; set; }

        /// <summary>
        /// Returns true only when no errors were found, and the out list is always non-null.
        /// Grandchildren are not visited, because each child is checked on its own fields only. For
        /// example, a child named "id" with no JsonPath and a null ValueType adds two errors, and
        /// the method returns false.
        /// </summary>
        public bool IsValid(out List<string> validationErrors)
        {
            validationErrors = new List<string>();

            validationErrors.AddRange(ValidateJsonDataDefinition(this));
            // A null PropertyDefinitions list is treated as having no children.
            foreach (var childProperty in PropertyDefinitions ?? new List<JsonDataDefinition>())
            {
                validationErrors.AddRange(ValidateJsonDataDefinition(childProperty));
            }

            if (validationErrors.Count == 0)
            {
                return true;
            }

            return false;
        }

        private List<string> ValidateJsonDataDefinition(JsonDataDefinition jsonDataDefinition)
        {
            var validationErrors = new List<string>();

            if (string.IsNullOrWhiteSpace(jsonDataDefinition.Name))
            {
                validationErrors.Add(NameIsEmptyError);
            }

            // The name is still put into the messages even when blank. A definition with no name
            // and no path gets both the name error and the text "JsonPath of property  is empty".
            string jsonDefinitionName = jsonDataDefinition.Name;

            if (string.IsNullOrWhiteSpace(jsonDataDefinition.JsonPath))
            {
                validationErrors.Add(string.Format(JsonPathIsEmptyError, jsonDefinitionName));
            }

            if (jsonDataDefinition.ValueType == null)
            {
                validationErrors.Add(string.Format(ValueTypeIsNullError, jsonDefinitionName));
            }

            return validationErrors;
        }
    }

    /// <summary>
    /// ResourceDefinitionMap and ResourceUrlMap are both keyed by resource name. ExtractorType is
    /// written by name instead of as a number.
    /// </summary>
    public class RestExtractorDefinition : IExtractorDefinition
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public ExtractorType ExtractorType { get; set; }

        public Dictionary<string, string> ExtractionParameters { get; set; }

        public Dictionary<string, JsonDataDefinition> ResourceDefinitionMap { get; set; }

        public Dictionary<string, string> ResourceUrlMap { get; set; }

        public Collection<ExtractionParameterDescriptionResource> ExtractionParametersDescription { get; set; }
    }
}
