/*
 * Checks the client's fetch and login methods against the test server. It covers the news and
 * banner lists, the status read from status.json, what happens when nothing listens, and the two
 * download URLs. Tests that change the data folder or settings put them back in finally, because
 * the fixture is shared by the whole collection.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using GameforgeAuth;
using QuareRel.Properties;
using Xunit;
using static GameLauncherApi.LauncherApi;

namespace QuareRel.Tests
{
    [Collection("Server")]
    public class GameforgeClientTests
    {
        private readonly ServerFixture server;

        public GameforgeClientTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public async Task NewsListsTheServersArticles()
        {
            var news = NewsItem.FromJsonList(await GameforgeClient.FetchTextOrEmptyAsync());

            Assert.Equal(2, news.Count);
            Assert.Equal("The server opens its doors", news[0].Title);
            // The expected URL is absolute, built from the fixture's base URL.
            Assert.Equal(server.Url + "files/news-1.txt", news[0].Url);
        }

        [Fact]
        public async Task BannersAreImagesThatTheServerServes()
        {
            var banners = NewsItem.FromJsonList(await GameforgeClient.FetchRawTextAsync());

            Assert.Equal(2, banners.Count);
            using var http = new HttpClient();
            foreach (var banner in banners)
            {
                byte[] image = await http.GetByteArrayAsync(banner.Url);
                // A PNG file's signature holds the ASCII letters PNG at offsets 1 to 3.
                Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(image, 1, 3));
            }
        }

        [Fact]
        public async Task StatusFollowsTheStatusFile()
        {
            string statusFile = Path.Combine(server.DataFolder, "status.json");
            Assert.Equal(1, ServerStatus2.FromJson(await GameforgeClient.FetchDownloadManifestAsync()).Online);

            File.WriteAllText(statusFile, "{\"server_status\": 0}");
            try
            {
                // The next fetch sees the rewritten file, so the status is read afresh on each
                // call.
                Assert.Equal(0, ServerStatus2.FromJson(await GameforgeClient.FetchDownloadManifestAsync()).Online);
            }
            finally
            {
                File.WriteAllText(statusFile, "{\"server_status\": 1}");
            }
        }

        [Fact]
        public async Task WhereNothingAnswersStatusIsEmptyAndBannersThrow()
        {
            // The port was found free and then released, so the connection is refused. The status
            // fetch then returns empty text, while the banner fetch throws.
            Settings.Default["UrlWebsite"] = $"http://127.0.0.1:{ServerFixture.FreePort()}/";
            try
            {
                Assert.Equal("", await GameforgeClient.FetchDownloadManifestAsync());
                await Assert.ThrowsAsync<HttpRequestException>(GameforgeClient.FetchRawTextAsync);
            }
            finally
            {
                Settings.Default["UrlWebsite"] = server.Url;
            }
        }

        [Fact]
        public async Task LogInWithTheRightPasswordNamesTheAccount()
        {
            var client = new GameforgeClient();

            // This is the fixture's account and its right password, and success sets Username to
            // the account name.
            Assert.True(await client.LoginAsync("player", "secret"));
            Assert.Equal("player", client.Username);
        }

        [Fact]
        public async Task LogInWithAWrongPasswordFails()
        {
            var client = new GameforgeClient();

            Assert.False(await client.LoginAsync("player", "wrong"));
            // A failed login leaves Username null.
            Assert.Null(client.Username);
        }

        [Fact]
        public async Task TheLauncherDownloadsTheUpdaterAndTheUpdaterTheLauncher()
        {
            // The launcher-version call returns the updater's download URL, and the
            // updater-version call returns the launcher executable's URL, both under files/.
            Assert.Equal(server.Url + "files/Updater.exe", await GameforgeClient.GetLatestLauncherVersionAsync());
            Assert.Equal(server.Url + "files/GardaRio Launcher.exe", await GameforgeClient.GetLatestUpdaterVersionAsync());
        }
    }
}
