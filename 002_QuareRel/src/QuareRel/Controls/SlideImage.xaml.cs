/*
 * Holds the image URL passed to the constructor and, once the control is loaded, loads it as an
 * absolute URI into IMG.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Launcher.Media;

namespace QuareRel.Controls
{
    /// <summary>
    /// Lógica de interacción para SlideImage.xaml
    /// </summary>
    public partial class SlideImage : UserControl
    {
        private string slideUrl;

        public SlideImage(string _slideUrl)
        {
            InitializeComponent();
            slideUrl = _slideUrl;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception thrown while starting the image load is swallowed, so the slide stays
            // in place without its image.
            try
            {
                ImageHelper.LoadImageAsync(IMG, slideUrl, UriKind.Absolute);
            }
            catch { }
        }
    }
}
