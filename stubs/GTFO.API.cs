// Stand-in for the GTFO.API library's JSON helpers: they hand on to System.Text.Json.
using System.Text.Json;

namespace GTFO.API.JSON
{
    public static class JsonSerializer
    {
        public static string Serialize<T>(T value, JsonSerializerOptions options) =>
            System.Text.Json.JsonSerializer.Serialize(value, options);

        public static T Deserialize<T>(string json, JsonSerializerOptions options) =>
            System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
    }
}
