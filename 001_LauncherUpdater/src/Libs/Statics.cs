/*
 * Process-wide shared state: the updater window and the startup download URL.
 */
namespace Launcher_Updater.Libs
{
    public class Statics
    {
        public static Updater mainWindow;
        public static string DownloadUrl = string.Empty;
    }
}
