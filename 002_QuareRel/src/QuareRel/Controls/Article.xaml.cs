/*
 * Shows one article's title and, on a read request, opens its address with the shell; only
 * absolute http or https links are opened, and a failed launch is ignored.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace QuareRel.Controls;

public partial class Article : UserControl
{
    private string title = "";
    private string url = "";

    public Article(string _title, string _url)
    {
        InitializeComponent();
        title = _title;
        url = _url;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        _Title.Text = title;
    }

    private void OnRead(object sender, RoutedEventArgs e)
    {
        // Malformed, relative or other-scheme links return here without opening anything.
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) ||
            (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
        {
            return;
        }

        try
        {
            Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
        }
        catch
        {
            return;
        }
    }
}
