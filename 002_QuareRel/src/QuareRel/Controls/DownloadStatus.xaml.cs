using System;
using System.Windows;
using System.Windows.Controls;
using Launcher.Updates;
using Localization;
using QuareRel.Properties;

namespace QuareRel.Controls;

/// <summary>
///     Логика взаимодействия для DownloadStatus.xaml
/// </summary>
public partial class DownloadStatus : UserControl
{
    private bool upToDate;

    /// <summary>
    /// Only builds the layout from XAML.
    /// </summary>
    public DownloadStatus()
    {
        InitializeComponent();
    }

    public void ApplyLocalization()
    {
        if (upToDate) DownloadPlaceholder.Text = StringTable.PickVariant("GameFilesUpToDate");
    }

    /// <summary>
    /// Brings the game files in the working folder, where the launcher's own update also writes, up
    /// to date; an error, such as a patch list that can't be read, is shown in place of the files.
    /// </summary>
    public async void UpdateGameFiles()
    {
        try
        {
            await GameFilesDownloader.UpdateAsync(Settings.Default.UrlGameFolder, Environment.CurrentDirectory, new Progress<GameFilesDownloader.Progress>(ShowProgress));
            FileName.Text = FilePercent.Text = FileDownloadedSize.Text = FileTotalSize.Text = DownloadSpeed.Text = string.Empty;
            TotalPercent.Text = "100% ";
            progressBar.Value = 100;
            upToDate = true;
            ApplyLocalization();
        }
        catch (Exception ex)
        {
            DownloadPlaceholder.Text = ex.Message;
        }
    }

    private void ShowProgress(GameFilesDownloader.Progress progress)
    {
        FileName.Text = progress.FileName;
        FilePercent.Text = $" {progress.FileDownloaded * 100 / Math.Max(progress.FileSize, 1)}%";
        FileDownloadedSize.Text = $" {ToMegabytes(progress.FileDownloaded)}";
        FileTotalSize.Text = $" / {ToMegabytes(progress.FileSize)}";
        DownloadSpeed.Text = $" {ToMegabytes((long)progress.BytesPerSecond)}/s";
        TotalPercent.Text = $"{progress.TotalPercent}% ";
        progressBar.Value = progress.TotalPercent;
    }

    private static string ToMegabytes(long bytes)
    {
        return $"{bytes / 1048576.0:0.00} MB";
    }
}
