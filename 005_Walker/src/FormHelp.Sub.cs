using System.Drawing;
using System.Windows.Forms;

namespace Owl.Walker
{
    public partial class FormHelp
    {
        //-----------------------------------------------------------
        /// <summary>
        /// フォームのアイコンに実行ファイルのアイコンを設定する。
        /// </summary>
        //-----------------------------------------------------------
        private static void SetIcon(Form form)
        {
            form.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
    }
}
