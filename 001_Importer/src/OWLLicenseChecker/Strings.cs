namespace OWLLicenseChecker
{
    // the licence checker's message texts
    internal static class Strings
    {
        internal static string CANNOT_FIND_KEY { get { return "ライセンスキーが見つかりません。"; } }

        internal static string ERROR { get { return "エラー"; } }
    }
}
