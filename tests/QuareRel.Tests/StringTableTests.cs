/*
 * Checks language selection and lookups in the string table. The test that changes the static
 * current language sets it back to enUS in finally, which the first assertion also expects as the
 * starting language.
 */
using Localization;
using QuareRel.Shared;
using Xunit;

namespace QuareRel.Tests
{
    public class StringTableTests
    {
        [Fact]
        public void PicksTheChosenLanguageAndGivesBackAnUnknownKey()
        {
            Assert.Equal("Username", StringTable.PickVariant("Username"));
            AppState.CurrentLanguage = LanguageChoice.deDE;
            try
            {
                Assert.Equal("Benutzername", StringTable.PickVariant("Username"));
                Assert.Equal("1234", StringTable.PickVariant("1234"));
            }
            finally
            {
                AppState.CurrentLanguage = LanguageChoice.enUS;
            }
        }

        [Fact]
        public void KnowsAKeysTextInAnyLanguageButNotAnotherKeys()
        {
            Assert.True(StringTable.IsAnyVariant("ServerStatusOnline", "Serveur en ligne"));
            // That text belongs to the offline key, so it fails for this one.
            Assert.False(StringTable.IsAnyVariant("ServerStatusOnline", "Serveur hors ligne"));
        }
    }
}
