/*
 * Overlay that offers a launcher update in one of two modes, chosen by the number passed to Show.
 * Mode 1 asks GameforgeClient for a location and starts an in-process UpdateDownloader with it.
 * Mode 2 launches the external updater executable named in Settings and then shuts the application
 * down. For any other number, the message text is left as it was and the update button does
 * nothing. StartExitDelay turns the button into a countdown that hides the overlay after it
 * reaches zero.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GameforgeAuth;
using Launcher.Updates;
using Localization;
using QuareRel.Properties;
using Transitions;

namespace QuareRel.Overlays
{
    public partial class LauncherUpdate : UserControl
    {
        /// <summary>
        /// 1 or 2 selects the update mode; it is set only by Show and read by ApplyLocalization and
        /// the update click, and the default 0 selects neither.
        /// </summary>
        private int _updateKind;

        /// <summary>
        /// Seconds left in the countdown; the constructor's 5 is overwritten with 3 by
        /// StartExitDelay before any timer reads it.
        /// </summary>
        private int _exitDelay;

        public LauncherUpdate()
        {
            // initialize this user control
            InitializeComponent();

            // set default timer tick value
            this._exitDelay = 5;
        }

        public void ApplyLocalization()
        {
            this.BtnLUpdate.Content = StringTable.PickVariant("update_launcher");

            switch (this._updateKind)
            {
                case 1:
                    this.TBUpdateType.Text = StringTable.PickVariant("launcher_update_left");

                break;
                case 2:
                    this.TBUpdateType.Text = StringTable.PickVariant("launcher_update_right");

                break;
            }
        }

        /// <summary>
        /// Because this is async void, any failure in the awaited calls is caught here and shown in
        /// a message box rather than propagating.
        /// </summary>
        private async void btn_update_click(object sender, RoutedEventArgs e)
        {
            switch (this._updateKind)
            {
                case 1:
                    try
                    {
                        string url = await GameforgeClient.GetLatestLauncherVersionAsync();

                        UpdateDownloader downloader = new(url);

                        downloader.StartDownload();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                break;
                case 2:
                    try
                    {
                        string updaterPath = Settings.Default.UpdaterExePath;
                        string updaterArgument = await GameforgeClient.GetLatestUpdaterVersionAsync();

                        // The updater receives the value returned by GetLatestUpdaterVersionAsync
                        // as its only argument.
                        Process.Start(updaterPath, new[] { updaterArgument });

                        // Reached only if the process start did not throw; on failure the message
                        // box appears and the application keeps running.
                        Application.Current.Shutdown();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                break;
            }
        }

        public void Show(int updateKind)
        {
            this._updateKind = updateKind;

            this.BtnLUpdate.Content = StringTable.PickVariant("update_launcher");
            // Resets the label and enables the button, replacing any countdown text left by
            // StartExitDelay.
            this.BtnLUpdate.IsEnabled = true;

            switch (this._updateKind)
            {
                case 1:
                    this.TBUpdateType.Text = StringTable.PickVariant("launcher_update_left");

                break;
                case 2:
                    this.TBUpdateType.Text = StringTable.PickVariant("launcher_update_right");

                break;
            }

            ElementAnimator.FadeIn(this, 500);
        }

        public void Hide()
        {
            ElementAnimator.FadeOut(this, 500);
        }

        private void btn_exit_gently_Click(object sender, RoutedEventArgs e)
        {
            // Closes the application without running either update path.
            Application.Current.Shutdown();
        }

        public void StartExitDelay()
        {
            this._exitDelay = 3;
            // The label shows the localized "ok" text followed by the seconds left, for example
            // "(3)".
            BtnLUpdate.Content = $"{StringTable.PickVariant("ok")} ({this._exitDelay})";

            StartExitTimer();
        }

        private void StartExitTimer()
        {
            DispatcherTimer exitTimer = new();

            exitTimer.Interval = TimeSpan.FromMilliseconds(1000);
            exitTimer.Start();

            exitTimer.Tick += (_s, _e) =>
            {
                // Starting from 3, the ticks show 2, 1 and 0, and the fourth tick hides the
                // overlay, so it closes about four seconds after StartExitDelay.
                if (this._exitDelay <= 0)
                {
                    exitTimer.Stop();

                    Hide();

                    return;
                }

                this._exitDelay--;
                BtnLUpdate.Content = $"{StringTable.PickVariant("ok")} ({this._exitDelay})";

                // Each tick stops its own timer and starts a fresh one through StartExitTimer, so
                // only one timer is active at a time.
                exitTimer.Stop();

                StartExitTimer();
            };
        }
    }
}
