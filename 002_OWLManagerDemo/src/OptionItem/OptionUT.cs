using System;
using System.Globalization;
using System.Windows.Forms;

namespace OWLManager.OptionItem
{
    /// <summary>
    /// オプション項目の値を編集するコントロールの作成・値の取得・検証
    /// </summary>
    public static class OptionUT
    {
        /// <summary>
        /// 項目の編集コントロールを作る。一覧形式（controlType が "～List"）は ComboBox、それ以外は TextBox。
        /// </summary>
        public static Control GetOptionControl(OptionItemModel model, string value)
        {
            if (model.Format != null && model.Format.EndsWith("List"))
            {
                return new ComboBox();
            }

            TextBox textBox = new TextBox();
            int maxLength;
            if (int.TryParse(model.MaxLength, out maxLength) && maxLength > 0)
            {
                textBox.MaxLength = maxLength;
            }
            textBox.ReadOnly = IsTrue(model.ReadOnly);
            textBox.Text = value;
            return textBox;
        }

        /// <summary>
        /// 編集コントロールの値を取得する。
        /// </summary>
        public static string GetOptionValue(Control control, OptionItemModel model)
        {
            return control.Text.Trim();
        }

        /// <summary>
        /// 値が項目の定義（必須・最大長・数値の範囲）を満たすか検証する。満たさない場合はメッセージを表示して false を返す。
        /// </summary>
        public static bool ValidateOptionValue(Control control, OptionItemModel model, string value)
        {
            string message = null;
            int maxLength;
            if (IsTrue(model.NotNull) && string.IsNullOrEmpty(value))
            {
                message = model.Description + "を入力してください。";
            }
            else if (int.TryParse(model.MaxLength, out maxLength) && maxLength > 0 && value.Length > maxLength)
            {
                message = model.Description + "は" + maxLength + "文字以内で入力してください。";
            }
            else if (!string.IsNullOrEmpty(value) && (!string.IsNullOrEmpty(model.MinValue) || !string.IsNullOrEmpty(model.MaxValue)))
            {
                double number;
                double min;
                double max;
                if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    message = model.Description + "には数値を入力してください。";
                }
                else if ((double.TryParse(model.MinValue, NumberStyles.Float, CultureInfo.InvariantCulture, out min) && number < min) ||
                    (double.TryParse(model.MaxValue, NumberStyles.Float, CultureInfo.InvariantCulture, out max) && number > max))
                {
                    message = model.Description + "には" + model.MinValue + "～" + model.MaxValue + "の値を入力してください。";
                }
            }

            if (message == null)
            {
                return true;
            }
            MessageBox.Show(message, model.Description, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            return false;
        }

        private static bool IsTrue(string text)
        {
            bool result;
            return bool.TryParse(text, out result) && result;
        }
    }
}
