using System;
using System.IO;
using System.Windows.Forms;
using OWLManager.Acquisition;
using OWLManager.TreeNodeItem;

namespace OWLManager.UT
{
    /// <summary>
    /// OWL共通ユーティリティ
    /// </summary>
    public static class OwlUtility
    {
        /// <summary>
        /// 括約の種類
        /// </summary>
        public enum KatuyakuType
        {
            /// <summary>1cm括約（整数に四捨五入）</summary>
            Normal = 1,
            /// <summary>2cm括約（偶数の階級に丸める）</summary>
            TwoCentimeter = 2,
        }

        /// <summary>
        /// 指定した小数桁で四捨五入する。
        /// </summary>
        public static float Round(float value, int digits)
        {
            return (float)Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 値（直径）を括約の種類に従って階級値にする。
        /// </summary>
        public static int GetKatuyakuValue(float value, KatuyakuType katuyakuType)
        {
            if (katuyakuType == KatuyakuType.TwoCentimeter)
            {
                return 2 * (int)Math.Floor((value + 1) / 2);
            }
            return (int)Math.Floor(value + 0.5);
        }

        /// <summary>
        /// 調査データを現在のファイルバージョンで保存する。
        /// </summary>
        public static void SaveChosaData(string path, ChosaData chosaData)
        {
            OWLManager.OWLControl.OWLRyubokuChart.SaveChosaData(path, chosaData);
        }

        /// <summary>
        /// テキストボックスを数値入力用にする。
        /// </summary>
        /// <param name="textBox">テキストボックス</param>
        /// <param name="integerDigits">整数部の最大桁数</param>
        /// <param name="allowMinus">負の値を許可するか</param>
        /// <param name="allowDecimal">小数を許可するか</param>
        /// <param name="readOnly">読み取り専用にするか</param>
        public static void SetNumericTextBox(TextBox textBox, int integerDigits, bool allowMinus, bool allowDecimal, bool readOnly)
        {
            textBox.ReadOnly = readOnly;
            textBox.KeyPress += delegate(object sender, KeyPressEventArgs e)
            {
                if (char.IsControl(e.KeyChar))
                {
                    return;
                }
                string text = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.KeyChar.ToString());
                if (char.IsDigit(e.KeyChar))
                {
                    int point = text.IndexOf('.');
                    string integerPart = (point < 0 ? text : text.Substring(0, point)).TrimStart('-');
                    e.Handled = integerPart.Length > integerDigits;
                }
                else if (e.KeyChar == '.')
                {
                    e.Handled = !allowDecimal || textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Contains(".");
                }
                else if (e.KeyChar == '-')
                {
                    e.Handled = !allowMinus || text.LastIndexOf('-') != 0;
                }
                else
                {
                    e.Handled = true;
                }
            };
        }

        /// <summary>
        /// ノード名がフォルダ名として使えて、親ノードのフォルダ内に同名のフォルダが無いか確認する。使えない場合は警告を表示して false を返す。
        /// </summary>
        /// <param name="name">ノード名</param>
        /// <param name="parent">親ノード</param>
        public static bool CheckNodeName(string name, OWLNode parent)
        {
            string message = null;
            if (name.Trim().Length == 0)
            {
                message = "名前を入力してください。";
            }
            else if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                message = "名前に使用できない文字が含まれています。";
            }
            else if (Directory.Exists(GetNodePath(parent, name)))
            {
                message = "同じ名前のフォルダが既に存在します。";
            }

            if (message == null)
            {
                return true;
            }
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 親ノードのフォルダ内にある指定した名前のノードの物理パスを返す。
        /// </summary>
        /// <param name="parent">親ノード</param>
        /// <param name="name">ノード名</param>
        public static string GetNodePath(OWLNode parent, string name)
        {
            return parent.GetChildNodePath(name);
        }
    }
}
