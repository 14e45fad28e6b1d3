using System.Windows;
using System.Windows.Controls;

namespace QuareRel.Controls;

/// <summary>
///     Логика взаимодействия для DownloadStatus.xaml
/// </summary>
public partial class DownloadStatus : UserControl
{
    /// <summary>
    /// Only builds the layout from XAML.
    /// </summary>
    public DownloadStatus()
    {
        InitializeComponent();
    }
}
