/*
 * Downloads an update file and shows its progress on the update button. Download disposes any
 * earlier WebClient, starts an asynchronous download to a relative file name, and disables the
 * button. Progress events rewrite the button text at most once per 100 ms, using the last-report
 * time that Download also sets. On completion the button shows a cancelled or error message, and
 * an error re-enables it; otherwise the exit delay starts.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows;
using static Resources2.ResourceStrings;
using static Localization.StringTable;
using static QuareRel.Shared.AppState;

namespace Launcher.Updates
{
    internal class UpdateDownloader
    {
        public UpdateDownloader(string url)
        {
            this.downloadUrl = url;
        }

        public void StartDownload()
        {
            this.Download(this.downloadUrl, this.GetFileName(this.downloadUrl));
        }

        private DateTime lastReportTime;

        public DateTime GetLastReportTime()
        {
            return this.lastReportTime;
        }

        private void SetLastReportTime(DateTime value)
        {
            this.lastReportTime = value;
        }

        private string GetFileName(string url)
        {
            return url.Substring(url.LastIndexOf('/') + 1);
        }

        private void Download(string url, string path)
        {
            // Setting the time here means progress events within the first 100 ms are skipped.
            this.SetLastReportTime(DateTime.Now);
            if (webClient != null) webClient.Dispose();
            webClient = new WebClient();
            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(WebClient_DownloadFileCompleted);
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(WebClient_DownloadProgressChanged);
            Uri address = new Uri(url);
            MainLauncher._LauncherUpdate.BtnLUpdate.Content = PickVariant(GetString(9988));
            MainLauncher._LauncherUpdate.BtnLUpdate.IsEnabled = false;
            try
            {
                webClient.DownloadFileAsync(address, path);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown synchronously by DownloadFileAsync land here; later
                // failures arrive through DownloadFileCompleted.
                webClient.Dispose();
                MessageBox.Show(ex.Message);
            }
        }

        private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Throttles updates so the button text changes at most once per 100 ms.
            if ((DateTime.Now - this.GetLastReportTime()).TotalMilliseconds < 100.0) return;
            this.SetLastReportTime(DateTime.Now);
            MainLauncher._LauncherUpdate.BtnLUpdate.Content = $"{PickVariant(GetString(9988))}{GetString(4760)}{e.ProgressPercentage}{GetString(9856)}";
        }

        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            webClient?.Dispose();
            if (e.Cancelled)
            {
                MainLauncher._LauncherUpdate.BtnLUpdate.Content = PickVariant(GetString(10022));
                return;
            }
            if (e.Error != null)
            {
                MainLauncher._LauncherUpdate.BtnLUpdate.Content = e.Error.Message;
                MainLauncher._LauncherUpdate.BtnLUpdate.IsEnabled = true;
            }
            else MainLauncher._LauncherUpdate.StartExitDelay();
        }

        private WebClient webClient;

        private string downloadUrl;
    }
}
