// Stand-in for JsonFx.Json: JsonReader and JsonWriter hand on to Newtonsoft.Json (public fields, enums by name).
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JsonFx.Json
{
    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? default(T) : JsonConvert.DeserializeObject<T>(value, JsonWriter.Options);
        }
    }

    public static class JsonWriter
    {
        internal static readonly JsonSerializerSettings Options = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string Serialize(object value) { return JsonConvert.SerializeObject(value, Options); }
    }
}
