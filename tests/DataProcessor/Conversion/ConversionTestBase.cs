/*
 * Base class for conversion tests. Each instance owns a new temporary folder, which Dispose
 * deletes with its files. Source writes a CSV file there and wraps it in a FileSource. Schema
 * builds a DataConversionResource by deserializing single-quoted JSON put together from its string
 * arguments.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Shared.Resource;
using Shared.Resource.DataProcessor;

namespace Tests.DataProcessor.Conversion
{
    /// <summary>Writes the CSV files and conversion schemas a caller hands to the converter.</summary>
    public abstract class ConversionTestBase : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "conversion_" + Guid.NewGuid().ToString("N"));

        protected ConversionTestBase()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        protected FileSource Source(string name, string content)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return new FileSource(path);
        }

        /// <summary>A conversion schema; <paramref name="files"/> names each entity's file as "Entity=file.csv;...".</summary>
        protected static DataConversionResource Schema(string id, string files, string mappings, string definitions = "[]")
        {
            // Each part must hold an "=". For example, "SourceUser=users.csv;Roles=roles.csv"
            // becomes two entries pairing an EntityName with its ResourceAddress. Names are pasted
            // into the JSON as they are, so they must not contain a single quote.
            var media = files.Split(';').Select(file => file.Split('=')).Select(file => "{ 'EntityDefinition': { 'EntityName': '" + file[0] + "' }, 'ResourceAddress': '" + file[1] + "' }");
            // mappings and definitions are inserted as raw JSON arrays. definitions defaults to
            // "[]", which gives no schema definitions.
            return JsonConvert.DeserializeObject<DataConversionResource>(
                "{ 'id': '" + id + "', 'FileExtractorDefinition': { 'SourceEntitiesMetadata': [" + string.Join(",", media) + "] }, 'SchemaDefinition': " + definitions + ", 'Mappings': " + mappings + " }");
        }
    }
}
