/*
 * Formats this assembly's version as its major and minor parts joined by a resource string. It
 * also compares the installed updater and launcher with the latest versions to choose an update
 * kind.
 */
using System;
using System.Diagnostics;
using System.IO;
using Resources2;
using static GameLauncherApi.LauncherApi;

namespace Launcher.Versioning
{
    internal partial class VersionInfo
    {
        private static readonly Version AssemblyVersion = typeof(VersionInfo).Assembly.GetName().Version;

        public string GetFullVersion()
        {
            return $"{this.GetLeadingPart()}{ResourceStrings.GetString(9702)}{this.GetTrailingPart()}";
        }

        public string GetLeadingPart()
        {
            return AssemblyVersion.Major.ToString();
        }

        public string GetTrailingPart()
        {
            return AssemblyVersion.Minor.ToString();
        }

        /// <summary>
        /// The LauncherUpdate kind that the latest versions call for: 1 where the updater file is
        /// missing or older, else 2 where this launcher is older, else 0.
        /// </summary>
        public static int GetUpdateKind(LauncherVersionInfo latest, string updaterPath)
        {
            // The updater is checked first, so an outdated updater yields 1 even when the launcher
            // is also old; a version string that Version cannot parse throws here.
            if (!File.Exists(updaterPath) || new Version(FileVersionInfo.GetVersionInfo(updaterPath).FileVersion) < new Version(latest.UpdaterVersion))
            {
                return 1;
            }
            return AssemblyVersion < new Version(latest.LauncherVersion) ? 2 : 0;
        }
    }
}
