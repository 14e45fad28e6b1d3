using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuareRel.Properties;
using static GameLauncherApi.LauncherApi;

namespace GameforgeAuth
{
    /// <summary>
    /// Client of the game's web API under the setting UrlWebsite. The credentials, the session and
    /// its refresh timer are kept for the whole process.
    /// </summary>
    internal class GameforgeClient
    {
        private static readonly HttpClient Http = new HttpClient();

        private static string storedUsername;
        private static string storedPassword;
        private static LoginResponse session;
        private static Timer refreshTimer;

        public string Username { get; private set; }

        private static Task<string> GetTextAsync(string path)
        {
            return Http.GetStringAsync(Settings.Default.UrlWebsite + path);
        }

        private static async Task<string> GetTextOrEmptyAsync(string path)
        {
            try
            {
                return await GetTextAsync(path);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static Task<string> FetchTextOrEmptyAsync()
        {
            return GetTextOrEmptyAsync("api/news");
        }

        public static Task<string> FetchRawTextAsync()
        {
            return GetTextAsync("api/banners");
        }

        public static Task<string> FetchDownloadManifestAsync()
        {
            return GetTextOrEmptyAsync("api/status");
        }

        public static async Task<LauncherVersionInfo> FetchVersionInfoAsync()
        {
            return LauncherVersionInfo.FromJson(await GetTextAsync("api/version"));
        }

        /// <summary>
        /// The running launcher can't overwrite its own file, so what it downloads for itself is the
        /// updater.
        /// </summary>
        public static async Task<string> GetLatestLauncherVersionAsync()
        {
            return (await FetchVersionInfoAsync()).UpdaterUrl;
        }

        /// <summary>
        /// The argument for the updater, which downloads the launcher.
        /// </summary>
        public static async Task<string> GetLatestUpdaterVersionAsync()
        {
            return (await FetchVersionInfoAsync()).LauncherUrl;
        }

        public async Task<bool> LoginAsync(string username, string password)
        {
            string body = JsonConvert.SerializeObject(new { username, password });
            using HttpResponseMessage reply = await Http.PostAsync(Settings.Default.UrlWebsite + "api/login", new StringContent(body, Encoding.UTF8, "application/json"));
            reply.EnsureSuccessStatusCode();
            LoginResponse response = LoginResponse.FromJson(await reply.Content.ReadAsStringAsync());
            if (!response.Authenticated) return false;

            storedUsername = username;
            storedPassword = password;
            session = response;
            Username = response.Account.Username;
            return true;
        }

        /// <summary>
        /// Logs in again with the stored credentials a minute before the session expires, and again
        /// before each new session expires.
        /// </summary>
        public void StartRefreshTimer()
        {
            refreshTimer?.Dispose();
            TimeSpan due = session.Expiration - DateTimeOffset.UtcNow - TimeSpan.FromMinutes(1);
            refreshTimer = new Timer(async _ =>
            {
                try
                {
                    if (await LoginAsync(storedUsername, storedPassword)) StartRefreshTimer();
                }
                catch { }
            }, null, due > TimeSpan.Zero ? due : TimeSpan.Zero, Timeout.InfiniteTimeSpan);
        }

        public static void DeleteStoredCredentials()
        {
            storedUsername = null;
            storedPassword = null;
        }

        public static void ResetSession()
        {
            session = null;
            refreshTimer?.Dispose();
            refreshTimer = null;
        }
    }
}
