/*
 * Holds the launcher and updater version strings and download URLs read from one JSON object. It
 * is parsed through the shared JsonSettings, so dates and metadata keys follow the same rules as
 * the other models.
 */
using Newtonsoft.Json;

namespace GameLauncherApi
{
    internal partial class LauncherApi
    {
        public class LauncherVersionInfo
        {
            [JsonProperty("launcher_version")]
            public string LauncherVersion { get; set; }

            [JsonProperty("launcher_url")]
            public string LauncherUrl { get; set; }

            [JsonProperty("updater_version")]
            public string UpdaterVersion { get; set; }

            [JsonProperty("updater_url")]
            public string UpdaterUrl { get; set; }

            public static LauncherVersionInfo FromJson(string json) => JsonConvert.DeserializeObject<LauncherVersionInfo>(json, JsonSettings.SerializerSettings);
        }
    }
}
