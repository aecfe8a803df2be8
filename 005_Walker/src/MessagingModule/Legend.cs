namespace Owl.Walker.MessagingModule
{
    public static class Legend
    {
        /// <summary>画面横メニュー の設定値ファイル名</summary>
        public const string Parameters_SideMenuFileName = "SideMenuParameters.xml";
    }
}
