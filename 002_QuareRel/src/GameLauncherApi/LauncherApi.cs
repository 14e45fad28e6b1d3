/*
 * Reads a JSON array of news entries, each with a URL and title, into a list using the shared
 * serializer settings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GameLauncherApi
{
    internal partial class LauncherApi
    {
        public class NewsItem
        {
            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("title")]
            public string Title { get; set; }

            public static List<NewsItem> FromJsonList(string json) => JsonConvert.DeserializeObject<List<NewsItem>>(json, JsonSettings.SerializerSettings);
        }
    }
}
