/*
 * Downloads one file with WebClient into the current directory, naming it after the URL's last
 * path segment. It drives the updater window's progress bar and cancel button through
 * Statics.mainWindow. Start begins the async download, and the Completed handler picks the exit
 * path. On success a countdown launches the configured launcher and shuts down. On cancel the
 * partial file is deleted and the app exits after two seconds.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Net;
using Launcher_Updater.Properties;
using System.Diagnostics;

namespace Launcher_Updater.Libs
{
    class Downloader2
    {
        /// <summary>
        /// Time of the last progress-bar update, used to allow at most one update per 100 ms.
        /// </summary>
        public DateTime LastReportTime { get; private set; }

        /// <summary>
        /// A new client is created for each download and the previous one is disposed; Cancel
        /// treats null or not busy as nothing to cancel.
        /// </summary>
        private WebClient client = null;
        private string FileUrl;

        public Downloader2(string _fileUrl)
        {
            FileUrl = _fileUrl;
        }

        public void Start()
        {
            DownloadFile(FileUrl, UrlToFileName(FileUrl));
        }

        public bool Cancel()
        {
            if (client == null || !client.IsBusy)
                return false;
            client.CancelAsync();
            return true;
        }

        private string UrlToFileName(string _url)
        {
            return _url.Substring(_url.LastIndexOf('/') + 1);
        }

        private void DownloadFile(string urlAddress, string destination)
        {
            try
            {
                // Setting this before starting means the first progress update appears only after
                // 100 ms.
                LastReportTime = DateTime.Now;

                client?.Dispose();
                client = new WebClient();

                // set events' listeners
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                // download the file
                client.DownloadFileAsync(new Uri(urlAddress), destination);
            }
            catch (Exception ex)
            {
                // For example, new Uri throws for an empty or relative URL; then no download
                // starts and Completed never runs.
                client?.Dispose();
                MessageBox.Show(ex.Message);
                return;
            }
        }

        private void ProgressChanged(object sender,
            DownloadProgressChangedEventArgs e)
        {
            try
            {
                // don't update too often (0.1s)
                if ((DateTime.Now - LastReportTime).TotalMilliseconds >= 100)
                {
                    LastReportTime = DateTime.Now;
                    Statics.mainWindow.progressBar.Value = e.ProgressPercentage;
                }
            }
            catch { }
        }

        private async void Completed(object sender, AsyncCompletedEventArgs e)
        {
            client?.Dispose();
            // The bar is set to 100 for every outcome, including cancel and error.
            Statics.mainWindow.progressBar.Value = 100;

            try
            {
                if (e.Cancelled)
                {
                    // This is the same relative file name the download wrote to, resolved against
                    // the current directory.
                    File.Delete(UrlToFileName(FileUrl));
                    Statics.mainWindow.BtnCancel.IsEnabled = false;
                    Statics.mainWindow.BtnCancel.Content = "EXITING..";
                    await Task.Delay(2 * 1000);
                    App.Current.Shutdown();
                    return;
                }
                else if (e.Error != null)
                {
                    // The error text replaces the button caption and the button stays enabled, so
                    // the window stays open until the user acts.
                    Statics.mainWindow.BtnCancel.IsEnabled = true;
                    Statics.mainWindow.BtnCancel.Content = e.Error.Message;
                    return;
                }
                else
                {
                    Statics.mainWindow.BtnCancel.IsEnabled = false;
                    Statics.mainWindow.BtnCancel.Content = "DONE";
                    StartExitDelay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }


        int exitDelay = 5;
        public void StartExitDelay()
        {
            // Trace: shows "DONE (3)", then ticks show 2, 1 and 0 a second apart, and the fourth
            // tick launches, about four seconds in all.
            exitDelay = 3;
            Statics.mainWindow.BtnCancel.Content = $"DONE ({exitDelay})";
            ExitDelayed();
        }

        private void ExitDelayed()
        {
            // wait then exit
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Start();
            // Each tick stops its own timer and calls ExitDelayed again, which creates a fresh
            // timer, so every timer fires once.
            timer.Tick += (_s, _e) =>
            {
                if (exitDelay <= 0)
                {
                    try
                    {
                        Process.Start(Properties.Settings.Default.LauncherExePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    // Shutdown runs even when starting the launcher fails.
                    App.Current.Shutdown();
                    return;
                }
                exitDelay--;
                Statics.mainWindow.BtnCancel.Content = $"DONE ({exitDelay})";
                timer.Stop();
                ExitDelayed();
            };
        }
    }
}
