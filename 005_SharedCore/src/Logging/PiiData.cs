/*
 * Serializes objects to JSON for logging while masking properties marked with PiiDataAttribute.
 * WriteJson turns the value into a JToken, then walks arrays item by item and objects property by
 * property. Each JSON property is matched to its CLR property, dropped when ignored, and otherwise
 * written as a PII-formatted string, as its own converter's output, or through the normal
 * serializer. Only writing is supported because CanRead is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Core.Utilities;

namespace Shared.Core.Logging
{
    /// <summary>
    /// A data-free marker that WritePiiProperty checks with Attribute.IsDefined to decide whether a
    /// value gets masked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PiiDataAttribute : Attribute
    {
        public PiiDataAttribute() : base()
        {
        }
    }

    public class PiiJsonConverter : JsonConverter
    {
        /// <summary>
        /// Dictionary types are excluded, so their keys are never matched against CLR properties.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return !typeof(IDictionary).IsAssignableFrom(objectType);
        }

        public override bool CanRead { get { return false; } }

        public override object ReadJson(
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var token = JToken.FromObject(value);
            var valueType = value.GetType();

            // A collection becomes a JArray, and each item is written against the element type.
            // Any other value is written as one token of its own type.
            if (token.Type == JTokenType.Array)
            {
                WriteArrayToken(writer, serializer, token, valueType);
            }
            else
            {
                WriteSingleToken(writer, serializer, token, valueType);
            }
        }

        /// <summary>
        /// Returns the first property in reflection order whose CLR name or JsonProperty name
        /// equals the JSON name. For example, a property Email renamed to "mail" matches "mail".
        /// Throws KeyNotFoundException when nothing matches.
        /// </summary>
        private static PropertyInfo GetPropertyInfo(PropertyInfo[] properties, JProperty jProperty)
        {
            var matchingPropertyFound = false;
            PropertyInfo matchingPropertyInfo = properties[0];

            foreach (var propertyInfo in properties)
            {
                if (propertyInfo.Name == jProperty.Name)
                {
                    matchingPropertyInfo = propertyInfo;
                    matchingPropertyFound = true;
                }

                foreach (var attribute in propertyInfo.GetCustomAttributes())
                {
                    if (attribute is JsonPropertyAttribute jsonAttribute && jsonAttribute.PropertyName == jProperty.Name)
                    {
                        matchingPropertyInfo = propertyInfo;
                        matchingPropertyFound = true;
                    }
                }

                if (matchingPropertyFound == true)
                {
                    break;
                }
            }

            if (!matchingPropertyFound)
            {
                throw new KeyNotFoundException("Cannot find " + jProperty.Name + " from list of PropertyInfo");
            }

            return matchingPropertyInfo;
        }

        private void WriteArrayToken(JsonWriter writer, JsonSerializer serializer, JToken token, Type valueType)
        {
            var jArray = (JArray)token;
            // The element type comes from ReflectionHelper, so each item is matched against the
            // element's properties, not the collection's.
            var itemType = ReflectionHelper.GetCollectionItemType(valueType);

            writer.WriteStartArray();

            foreach (var item in jArray)
            {
                WriteSingleToken(writer, serializer, item, itemType);
            }

            writer.WriteEndArray();
        }

        private void WriteSingleToken(JsonWriter writer, JsonSerializer serializer, JToken token, Type valueType)
        {
            switch (token.Type)
            {
                // This guard must stay above the plain Object case so that dictionary-typed
                // objects skip the per-property walk.
                case JTokenType.Object when !CanConvert(valueType):
                    serializer.Serialize(writer, token.ToObject(valueType));
                    break;

                case JTokenType.Object:
                    WritePiiObject(writer, serializer, (JObject)token, valueType);
                    break;

                case JTokenType.Property:
                    WritePiiProperty(writer, serializer, (JProperty)token, valueType);
                    break;

                // Primitives, nulls and other non-object tokens are copied unchanged.
                default:
                    token.WriteTo(writer);
                    break;
            }
        }

        private void WritePiiObject(JsonWriter writer, JsonSerializer serializer, JObject jObject, Type objectType)
        {
            writer.WriteStartObject();

            foreach (var property in jObject.Properties())
            {
                WritePiiProperty(writer, serializer, property, objectType);
            }

            writer.WriteEndObject();
        }

        private void WritePiiProperty(JsonWriter writer, JsonSerializer serializer, JProperty property, Type propertyType)
        {
            var properties = propertyType.GetProperties();
            var propertyInfo = GetPropertyInfo(properties, property);

            // The declaring type is checked as well. AuditIgnore or JsonIgnore on the class
            // therefore drops every one of its properties, names included.
            if ((propertyType.GetCustomAttributes(typeof(AuditIgnoreAttribute), false).Any()) ||
                (propertyType.GetCustomAttributes(typeof(JsonIgnoreAttribute), false).Any()) ||
                (propertyInfo.GetCustomAttributes(typeof(AuditIgnoreAttribute), false).Any()) ||
                (propertyInfo.GetCustomAttributes(typeof(JsonIgnoreAttribute), false).Any()))
            {
                return;
            }

            writer.WritePropertyName(property.Name);

            // The value is flattened with ToString before masking, so a masked object or array is
            // logged as a single PII string.
            if (Attribute.IsDefined(propertyInfo, typeof(PiiDataAttribute)))
            {
                string value = property.Value.ToString();
                writer.WriteValue(PiiFormat.Default.ToPiiString(value));
                return;
            }

            if (propertyInfo.GetCustomAttributes(typeof(JsonConverterAttribute), false).Any())
            {
                Object converter = Activator.CreateInstance((propertyInfo.GetCustomAttributes(typeof(JsonConverterAttribute), false).First() as JsonConverterAttribute).ConverterType);
                // A new instance of the declared converter formats the value in a separate
                // indented call, and the result is written raw.
                string jsonString = JsonConvert.SerializeObject(property.Value.ToObject(propertyInfo.PropertyType), Formatting.Indented, converter as JsonConverter);
                writer.WriteRawValue(jsonString);
                return;
            }

            serializer.Serialize(writer, property.Value.ToObject(propertyInfo.PropertyType));
        }
    }
}
