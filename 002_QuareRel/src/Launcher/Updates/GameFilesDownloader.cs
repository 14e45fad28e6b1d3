/*
 * Compares each file named in a remote patch list with the copy in the game folder and downloads
 * only the files that are missing or differ. Each body is streamed to disk while progress is
 * reported. UpdateAsync filters the list through IsUpToDate first, so the total behind the
 * percentage covers only the files it will fetch. It then fetches them one at a time through the
 * one shared HttpClient. A failed reply throws out of UpdateAsync and leaves the files already
 * written in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using static GameLauncherApi.LauncherApi;

namespace Launcher.Updates
{
    /// <summary>
    /// Brings a game folder up to date with the patch list: each listed file that is missing or
    /// differs in size or MD5 hash is downloaded again.
    /// </summary>
    internal class GameFilesDownloader
    {
        /// <summary>
        /// One snapshot passed to the caller's IProgress. TotalPercent runs from 0 to 100 over
        /// every file in this run, and the other sizes are for the current file.
        /// </summary>
        public class Progress
        {
            public string FileName { get; set; }
            public long FileDownloaded { get; set; }
            public long FileSize { get; set; }
            public double BytesPerSecond { get; set; }
            public int TotalPercent { get; set; }
        }

        private static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// Returns how many files it downloaded.
        /// </summary>
        public static async Task<int> UpdateAsync(string patchListUrl, string gameFolder, IProgress<Progress> progress)
        {
            List<PatchFile> outdated = PatchFile.FromJsonList(await Http.GetStringAsync(patchListUrl))
                .Where(file => !IsUpToDate(file, Path.Combine(gameFolder, file.Name))).ToList();
            long totalSize = outdated.Sum(file => file.Size);
            long totalDownloaded = 0;
            foreach (PatchFile file in outdated)
            {
                string path = Path.Combine(gameFolder, file.Name);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (HttpResponseMessage reply = await Http.GetAsync(file.Url, HttpCompletionOption.ResponseHeadersRead))
                {
                    reply.EnsureSuccessStatusCode();
                    using Stream source = await reply.Content.ReadAsStreamAsync();
                    using FileStream target = File.Create(path);
                    byte[] buffer = new byte[81920];
                    Stopwatch watch = Stopwatch.StartNew();
                    // Starting at -100 lets the first chunk report at once, since its elapsed time
                    // minus -100 is at least 100. An empty file never enters the loop, so it is
                    // never reported.
                    long lastReport = -100, downloaded = 0;
                    int read;
                    while ((read = await source.ReadAsync(buffer)) > 0)
                    {
                        await target.WriteAsync(buffer.AsMemory(0, read));
                        downloaded += read;
                        // Reported at most every 0.1 s, and at the end of the file.
                        if (watch.ElapsedMilliseconds - lastReport < 100 && downloaded < file.Size) continue;
                        lastReport = watch.ElapsedMilliseconds;
                        // Both Max calls keep the divisions finite. With 81920 bytes read in 0.5 s
                        // the speed is 163840 B/s. With 1000 bytes in total, 400 done in earlier
                        // files and 250 in this one, the percentage is 65.
                        progress?.Report(new Progress
                        {
                            FileName = file.Name,
                            FileDownloaded = downloaded,
                            FileSize = file.Size,
                            BytesPerSecond = downloaded / Math.Max(watch.Elapsed.TotalSeconds, 0.001),
                            TotalPercent = (int)((totalDownloaded + downloaded) * 100 / Math.Max(totalSize, 1))
                        });
                    }
                }
                // Adds the listed size, not the bytes read, so the running total stays on the same
                // basis as totalSize.
                totalDownloaded += file.Size;
                if (file.ModifiedTime != null)
                {
                    // Runs after the using block has closed the file, so the final flush can't
                    // overwrite this time.
                    File.SetLastWriteTimeUtc(path, DateTimeOffset.FromUnixTimeSeconds(file.ModifiedTime.Value).UtcDateTime);
                }
            }
            return outdated.Count;
        }

        private static bool IsUpToDate(PatchFile file, string path)
        {
            // The size check comes first, so a file is hashed only when its size matches. The hex
            // digest is compared without regard to case.
            if (!File.Exists(path) || new FileInfo(path).Length != file.Size) return false;
            using FileStream stream = File.OpenRead(path);
            return Convert.ToHexString(MD5.HashData(stream)).Equals(file.Hash, StringComparison.OrdinalIgnoreCase);
        }
    }
}
