/*
 * Runs the updater window. On load it ends running launcher processes with taskkill, pauses, then
 * starts a Downloader2 for the URL from the command line. The cancel button cancels an active
 * download, whose completion handler then exits. With no active download it shuts down directly.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Launcher_Updater.Libs;

namespace Launcher_Updater
{
    /// <summary>
    /// Interaction logic for Updater.xaml
    /// </summary>
    public partial class Updater : Window
    {
        private Downloader2 downloader;

        public Updater()
        {
            InitializeComponent();
            // This must be set before the download starts, because Downloader2 reads
            // Statics.mainWindow in its event handlers.
            Statics.mainWindow = this;
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TBProgress.Visibility = Visibility.Hidden;
            TBWait.Visibility = Visibility.Visible;

            KillRunningLauncherSessions();
            await Task.Delay(1500);

            TBProgress.Visibility = Visibility.Visible;
            TBWait.Visibility = Visibility.Hidden;

            downloader = new Downloader2(Statics.DownloadUrl);
            downloader.Start();
        }

        private void KillRunningLauncherSessions()
        {
            using var pProcess = new Process();
            pProcess.StartInfo.FileName = "taskkill.exe";
            // Quotes are removed so the name stays one quoted /im argument; a null setting becomes
            // an empty name.
            pProcess.StartInfo.Arguments = "/im \"" + (Properties.Settings.Default.LauncherExePath ?? string.Empty).Replace("\"", string.Empty) + "\"";
            pProcess.StartInfo.RedirectStandardOutput = true;
            pProcess.StartInfo.CreateNoWindow = true;
            pProcess.StartInfo.UseShellExecute = false;
            pProcess.Start();

            // This blocks the UI thread until taskkill has finished.
            pProcess.WaitForExit();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel returns true only while a download is busy; the cancelled-download handler
            // then exits after two seconds.
            if (downloader != null && downloader.Cancel())
                return;
            App.Current.Shutdown();
        }
    }
}
