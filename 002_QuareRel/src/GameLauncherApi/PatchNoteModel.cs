/*
 * Reads a JSON array of banner entries, each a URL and title, into a list through the shared
 * JsonSettings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GameLauncherApi
{
    internal partial class LauncherApi
    {
    public class BannerItem
    {
        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        public static List<BannerItem> FromJsonList(string json) => JsonConvert.DeserializeObject<List<BannerItem>>(json, JsonSettings.SerializerSettings);
    }
    }
}
