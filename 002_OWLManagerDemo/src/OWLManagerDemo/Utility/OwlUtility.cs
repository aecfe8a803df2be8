using System;
using System.Windows.Forms;
using OWLManager.Acquisition;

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
            chosaData.fileVersion = Const.CHOSA_DATA_VERSION;
            ConfigSaver.Serialize(path, typeof(ChosaData), chosaData);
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
    }
}
