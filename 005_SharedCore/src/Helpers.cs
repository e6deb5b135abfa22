/*
 * General helpers. Deserialize reads a JSON file into an object of the given type.
 */
using System.IO;
using Newtonsoft.Json;

namespace Shared.Core
{
    public static class Helpers
    {
        public static T Deserialize<T>(string filePath)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
        }
    }
}
