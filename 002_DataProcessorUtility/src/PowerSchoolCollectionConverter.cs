using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
namespace DataProcessor.Utility
{
    /// <summary>
    /// PowerSchool Json data converts some array elements to single element, if there is only one item in collection.
    /// This custom converter will make JSON data consistent which will help framework to serialize it properly.
    /// </summary>
    /// <typeparam name="T">Represents the collection type.</typeparam>
    public class PowerSchoolCollectionConverter<T> : JsonConverter where T : class
    {
        /// <inheritdoc />
        public override bool CanWrite => false;

        /// <inheritdoc />
        public override bool CanConvert(Type objectType)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);

            List<T> output = null;

            if (token != null)
            {
                if (token.Type == JTokenType.Array)
                {
                    output = token.ToObject<List<T>>();
                }
                else if (token.Type == JTokenType.Object)
                {
                    output = new List<T> { token.ToObject<T>() };
                }
            }

            return output;
        }

        /// <inheritdoc />
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }
    }
}
