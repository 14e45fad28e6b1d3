/*
 * Looks up a website, Discord or wiki URL in the application's settings by number and hands it to
 * the operating system's default handler.
 */
using System.Diagnostics;


namespace Launcher.Links
{
    internal class ExternalLinks
    {
        public static void OpenLink(int link)
        {
            // Any exception thrown while opening is swallowed, so the caller never sees a failure.
            try
            {
                // Any number other than 1, 2 or 3 opens nothing.
                switch (link)
                {
                    case 1:
                        Open(QuareRel.Properties.Settings.Default.UrlWebsite);
                        break;
                    case 2:
                        Open(QuareRel.Properties.Settings.Default.UrlDiscord);
                        break;
                    case 3:
                        Open(QuareRel.Properties.Settings.Default.UrlWiki);
                        break;
                }
            }
            catch { }
        }

        private static void Open(string url)
        {
            // UseShellExecute lets the shell open a URL; without it, Process.Start would try to
            // run the string as an executable.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
