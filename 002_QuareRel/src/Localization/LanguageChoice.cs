/*
 * Languages, in the fixed order that indexes each StringTable text array.
 */
namespace Localization
{
    internal enum LanguageChoice
    {
        enUS,
        zhTW,
        brPT,
        it,
        zhCN,
        jaJP,
        frFR,
        esES,
        deDE
    }
}
