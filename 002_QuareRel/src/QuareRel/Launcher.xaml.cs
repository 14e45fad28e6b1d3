/*
 * Code behind the main window. The constructor sets the title and version text, starts logged out
 * and applies the current language. Loading then checks for a launcher update before bringing the
 * game files up to date. ApplyLocalization relabels the window's own buttons and passes the call
 * to each child control, so a language change shows everywhere.
 */
using System.Windows;
using GameforgeAuth;
using Launcher.Links;
using Launcher.Versioning;
using Localization;
using QuareRel.Properties;
using QuareRel.Shared;

namespace QuareRel;

public partial class Launcher : Window
{
    public Launcher()
    {
        InitializeComponent();
        AppState.MainLauncher = this;
        Title = Settings.Default.WindowTitle;
        TxtVersion.Text = new VersionInfo().GetFullVersion();
        // Puts the user tab in its logged-out state before any texts are applied.
        _UserTab.LogOut();
        ApplyLocalization();
    }

    public void ApplyLocalization()
    {
        BtnWebsite.Content = StringTable.PickVariant("Website");
        BtnLanguage.Content = StringTable.PickVariant("Language");
        _ServerStatus.ApplyLocalization();
        _Slider.ApplyLocalization();
        _UserTab.ApplyLocalization();
        _DownloadStatus.ApplyLocalization();
        _LoginForm.ApplyLocalization();
        _LangForm.ApplyLocalization();
        _LauncherUpdate.ApplyLocalization();
    }

    /// <summary>
    /// Offers the launcher's update, where one is due, then brings the game files up to date. A
    /// failed read of the latest versions shows no update.
    /// </summary>
    private async void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            int updateKind = VersionInfo.GetUpdateKind(await GameforgeClient.FetchVersionInfoAsync(), Settings.Default.UpdaterExePath);
            if (updateKind != 0) _LauncherUpdate.Show(updateKind);
        }
        catch { }
        _DownloadStatus.UpdateGameFiles();
    }

    private void BtnWebsite_Click(object sender, RoutedEventArgs e)
    {
        ExternalLinks.OpenLink(1);
    }

    private void BtnDiscord_Click(object sender, RoutedEventArgs e)
    {
        ExternalLinks.OpenLink(2);
    }

    private void BtnWiki_Click(object sender, RoutedEventArgs e)
    {
        ExternalLinks.OpenLink(3);
    }

    private void BtnLanguage_Click(object sender, RoutedEventArgs e)
    {
        _LangForm.Show();
    }
}
