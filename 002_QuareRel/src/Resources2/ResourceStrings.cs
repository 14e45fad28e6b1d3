// Stand-in for the launcher's hidden string table: it decodes nothing and holds no text, so each id
// comes back as its own text.
namespace Resources2
{
    internal static class ResourceStrings
    {
        public static string L2D8kyHLX4(int id)
        {
            return id.ToString();
        }

        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
