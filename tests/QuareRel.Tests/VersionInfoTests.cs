/*
 * Checks that the update kind comes from comparing the latest versions with this test assembly,
 * which plays both the updater and the launcher. It also checks that a missing updater file gives
 * kind 1 even when the launcher is newer too.
 */
using System.IO;
using Launcher.Versioning;
using Xunit;
using static GameLauncherApi.LauncherApi;

namespace QuareRel.Tests
{
    public class VersionInfoTests
    {
        // This test assembly stands for both programs: its file and assembly versions are 1.0.0.0.
        private static readonly string Updater = typeof(VersionInfoTests).Assembly.Location;

        /// <summary>
        /// Equal versions give 0 and a newer updater gives 1. A newer launcher with an updater of
        /// 1.0 gives 2.
        /// </summary>
        [Theory]
        [InlineData("1.0.0.0", "1.0.0.0", 0)]
        [InlineData("1.0.0.1", "1.0.0.0", 1)]
        [InlineData("1.0", "1.2", 2)]
        public void UpdateKindComparesBothVersions(string updaterVersion, string launcherVersion, int kind)
        {
            var latest = new LauncherVersionInfo { UpdaterVersion = updaterVersion, LauncherVersion = launcherVersion };
            Assert.Equal(kind, VersionInfo.GetUpdateKind(latest, Updater));
        }

        [Fact]
        public void AMissingUpdaterIsDownloadedFirst()
        {
            var latest = new LauncherVersionInfo { UpdaterVersion = "1.0", LauncherVersion = "9.0" };
            Assert.Equal(1, VersionInfo.GetUpdateKind(latest, Path.Combine(Path.GetTempPath(), "missing-updater.exe")));
        }
    }
}
