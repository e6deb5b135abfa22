using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Resource.ProfileManagement;

// ReSharper disable once CheckNamespace
namespace Shared.Resource.ProfileManagement
{
    /// <summary>
    /// JSON converter to convert generalized connection settings from the request body of PATCH or PUT, to concrete connection settings.
    /// </summary>
    public class SynchronizationConnectionSettingsJsonConverter : JsonConverter
    {
        /// <summary>
        /// Context variable to define odata data type name in a request payload.
        /// </summary>
        private const string OdataConfigurationTypeKey = "@odata.type";

        /// <summary>
        /// Context variable to define underlying sub type common type.
        /// </summary>
        private const string TypeProviderKey = "$type";

        /// <inheritdoc/>
        public override bool CanConvert(Type objectType)
        {
            return objectType.Name.Equals(typeof(SynchronizationConnectionSettings).Name);
        }

        /// <inheritdoc/>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object connectionSetting = null;
            var jsonObject = JObject.Load(reader);

            // Note: dataType is a context property, type is common property in authentication setting base contract and all members require impolicit definition of type. Hence, suporting both.
            if (!jsonObject.TryGetValue(OdataConfigurationTypeKey, out JToken dataType))
            {
                jsonObject.TryGetValue(TypeProviderKey, out dataType);
            }

            var serializedType = dataType?.Value<string>();

            if (!string.IsNullOrEmpty(serializedType))
            {
                if (serializedType.IndexOf(typeof(SynchronizationOAuth1ConnectionSettings).Name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    connectionSetting = serializer.Deserialize<SynchronizationOAuth1ConnectionSettings>(jsonObject.CreateReader());
                }
                else if (serializedType.IndexOf(typeof(SynchronizationOAuth2ClientCredentialsConnectionSettings).Name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    connectionSetting = serializer.Deserialize<SynchronizationOAuth2ClientCredentialsConnectionSettings>(jsonObject.CreateReader());
                }
                else if (serializedType.IndexOf(typeof(SynchronizationOAuth2AuthorizationCodeConnectionSettings).Name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    connectionSetting = serializer.Deserialize<SynchronizationOAuth2AuthorizationCodeConnectionSettings>(jsonObject.CreateReader());
                }
                else
                {
                    throw new InvalidOperationException($"The type {serializedType} of connection settings could not be deserialized");
                }
            }
            else
            {
                throw new InvalidOperationException("The type of connection settings could not found to deserialized");
            }

            return connectionSetting;
        }

        /// <inheritdoc/>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var oldTypeNameHandling = serializer.TypeNameHandling;
            serializer.TypeNameHandling = TypeNameHandling.Objects;
            serializer.Serialize(writer, value);
            serializer.TypeNameHandling = oldTypeNameHandling;
        }
    }
}
