/*
 * Stores the first command-line argument as the download URL, or shuts the application down when
 * no argument is given.
 */
using System.Windows;

namespace Launcher_Updater
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0)
                Libs.Statics.DownloadUrl = e.Args[0];
            else
                Application.Current.Shutdown();
        }
    }
}
