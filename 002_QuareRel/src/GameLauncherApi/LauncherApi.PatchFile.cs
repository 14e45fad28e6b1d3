/*
 * Describes each patch file listed in a JSON array: its name, download URL, size in a long,
 * optional modification time and hash.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GameLauncherApi
{
    internal partial class LauncherApi
    {
        public class PatchFile
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("size")]
            public long Size { get; set; }

            /// <summary>
            /// Nullable, so an absent or null mtime stays null instead of becoming zero.
            /// </summary>
            [JsonProperty("mtime")]
            public long? ModifiedTime { get; set; }

            [JsonProperty("hash")]
            public string Hash { get; set; }

            public static List<PatchFile> FromJsonList(string json) => JsonConvert.DeserializeObject<List<PatchFile>>(json, JsonSettings.SerializerSettings);
        }
    }
}
