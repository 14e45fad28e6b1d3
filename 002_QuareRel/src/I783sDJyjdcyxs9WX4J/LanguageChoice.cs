namespace I783sDJyjdcyxs9WX4J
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
