/*
 * Runs the game file update from the test server's game folder into a fresh temporary folder. It
 * checks what is fetched and that a second run fetches nothing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Launcher.Updates;
using QuareRel.Properties;
using Xunit;

namespace QuareRel.Tests
{
    [Collection("Server")]
    public class GameFilesDownloaderTests : IDisposable
    {
        private readonly ServerFixture server;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from an empty folder,
        /// which Dispose deletes.
        /// </summary>
        private readonly string gameFolder = Directory.CreateTempSubdirectory().FullName;

        public GameFilesDownloaderTests(ServerFixture server)
        {
            this.server = server;
        }

        private Task<int> UpdateAsync()
        {
            // A null progress is allowed, and reports are then skipped.
            return GameFilesDownloader.UpdateAsync(Settings.Default.UrlGameFolder, gameFolder, null);
        }

        public void Dispose()
        {
            Directory.Delete(gameFolder, true);
        }

        private void AssertSameAsServer(string name)
        {
            string served = Path.Combine(server.DataFolder, "game", name);
            string local = Path.Combine(gameFolder, name);
            Assert.Equal(File.ReadAllBytes(served), File.ReadAllBytes(local));
            // Times are compared in whole seconds, the precision of the Unix time the downloader
            // sets.
            Assert.Equal(File.GetLastWriteTimeUtc(served).Ticks / 10_000_000, File.GetLastWriteTimeUtc(local).Ticks / 10_000_000);
        }

        [Fact]
        public async Task AnEmptyFolderGetsEveryFileAndASecondRunNothing()
        {
            Assert.Equal(2, await UpdateAsync());
            AssertSameAsServer("version.txt");
            AssertSameAsServer("Data/items.dat");

            Assert.Equal(0, await UpdateAsync());
        }

        [Fact]
        public async Task AChangedFileIsFetchedAgain()
        {
            await UpdateAsync();
            string local = Path.Combine(gameFolder, "version.txt");
            byte[] changed = File.ReadAllBytes(local);
            // Flipping one bit keeps the size, so only the hash check can find the change.
            changed[0] ^= 1;
            File.WriteAllBytes(local, changed);

            Assert.Equal(1, await UpdateAsync());
            AssertSameAsServer("version.txt");
        }
    }
}
