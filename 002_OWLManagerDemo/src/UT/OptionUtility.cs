using OWLManager.OptionItem;

namespace OWLManager.UT
{
    /// <summary>
    /// オプション項目ファイルによる機能の有効・無効
    /// </summary>
    public static class OptionUtility
    {
        /// <summary>
        /// オプション項目ファイルに指定した名前の option が定義されていれば有効とする。
        /// </summary>
        public static bool IsEnabled(string optionName)
        {
            OptionDefine define = OptionModelManager.GetInstance().OptionDefine;
            return define.OptionsList != null && define.GetOptionsModel(optionName) != null;
        }
    }
}
