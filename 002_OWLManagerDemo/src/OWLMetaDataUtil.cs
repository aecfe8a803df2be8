using System.Windows.Forms;

namespace OWLManager
{
    /// <summary>
    /// 各流木団子（調査データ）の付加情報の画像ファイルへの保存。
    /// 最初の版には呼び出しと注釈しかなく、調査データの画像ファイルはどの形式でも読み書きされないため、何もしない。
    /// </summary>
    public static class OWLMetaDataUtil
    {
        public static void UpdateMetaData(Form owner)
        {
        }
    }
}
