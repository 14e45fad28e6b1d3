using Resources2;

namespace Launcher.Versioning
{
    internal partial class VersionInfo
    {
        public string GetFullVersion()
        {
            string text = this.GetLeadingPart();
            string text2 = this.GetTrailingPart();
            return $"{text}{ResourceStrings.GetString(9702)}{text2}";
        }
    }
}
