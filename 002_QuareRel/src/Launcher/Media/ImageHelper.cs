/*
 * Provides WPF display helpers: one assigns a bitmap to an Image control, and another builds a
 * solid brush from a hex colour string. For absolute URIs the loader first checks that the string
 * is well formed and that a header-only GET succeeds, so an unreachable address leaves the image
 * unchanged.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Launcher.Media
{
    internal class ImageHelper
    {
        public static async void LoadImageAsync(System.Windows.Controls.Image image, string uri, UriKind uriKind)
        {
            // Only absolute URIs get the network check; relative URIs go straight to the bitmap.
            if (uri != null && uriKind == UriKind.Absolute)
            {
                if (!Uri.IsWellFormedUriString(uri, UriKind.Absolute)) return;
                if (!await UrlExistsAsync(uri)) return;
            }
            // A null uri leaves the image's current Source as it was.
            if (uri != null)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(uri, uriKind);
                bitmap.EndInit();
                image.Source = bitmap;
            }
        }

        public static async Task<bool> UrlExistsAsync(string url)
        {
            try
            {
                using HttpClient httpClient = new HttpClient();
                // ResponseHeadersRead lets the call complete once headers arrive, without reading
                // the body.
                HttpResponseMessage response = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);

                if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    return false;
                }

                return response.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }
        }

        public static SolidColorBrush HexToBrush(string colour)
        {
            try
            {
                // Skips the first character, then reads hex pairs for alpha, red, green and blue,
                // so "#80FF0000" gives alpha 128 and red 255; a short or non-hex string throws and
                // yields opaque white.
                string alpha = colour.Substring(1, 2);
                string red = colour.Substring(3, 2);
                string green = colour.Substring(5, 2);
                string blue = colour.Substring(7, 2);
                Color color = Color.FromArgb(Convert.ToByte(alpha, 16), Convert.ToByte(red, 16), Convert.ToByte(green, 16), Convert.ToByte(blue, 16));
                return new SolidColorBrush(color);
            }
            catch
            {
                return new SolidColorBrush(System.Windows.Media.Colors.White);
            }
        }
    }
}
