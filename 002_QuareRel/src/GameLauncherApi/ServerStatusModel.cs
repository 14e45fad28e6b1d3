/*
 * Parses the server status payload and defines the serializer settings that every model's FromJson
 * here passes to Json.NET.
 */
using Newtonsoft.Json;

namespace GameLauncherApi
{
internal partial class LauncherApi
{
public class ServerStatus2
{
    [JsonProperty("server_status")]
    public long Online { get; set; }

    public static ServerStatus2 FromJson(string json) => JsonConvert.DeserializeObject<ServerStatus2>(json, JsonSettings.SerializerSettings);
}
internal static class JsonSettings
{
    /// <summary>
    /// Ignore stops Json.NET reading $id or $type style metadata keys. None leaves date-like
    /// strings in object-typed fields unparsed. The converter reads dates without an offset as UTC.
    /// </summary>
    public static readonly JsonSerializerSettings SerializerSettings = new()
    {
        MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
        DateParseHandling = DateParseHandling.None,
        Converters =
        {
            new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
        }
    };
}
}
}
