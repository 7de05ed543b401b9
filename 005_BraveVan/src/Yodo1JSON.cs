using System.Collections.Generic;
using Newtonsoft.Json;

namespace BraveVan
{
    /// <summary>
    /// JSON text for the dictionaries kept in storage; an object reads back as a
    /// Dictionary&lt;string, object&gt; whose string values are strings.
    /// </summary>
    public static class Yodo1JSON
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static object Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
        }
    }
}
