/*
 * Mutable static fields holding launcher-wide state: the main launcher, download and retry
 * counters, the current URL, user name, status text and the chosen language.
 */
using Localization;
using QuareRel;

namespace QuareRel.Shared;

internal class AppState
{
    public static Launcher? MainLauncher;
    public static int ActiveDownloadCount = default;
    public static string CurrentUrl = string.Empty;
    public static int RetryCount = default;
    public static string UserName = string.Empty;
    public static string StatusMessage = string.Empty;
    public static string LanguageCode = Resources2.ResourceStrings.L2D8kyHLX4((-1527429972 << 4) ^ 1330925778);
    public static LanguageChoice CurrentLanguage = default;
}
