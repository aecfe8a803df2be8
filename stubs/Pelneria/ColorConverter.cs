// Stand-in for Pelneria.Common.WinFormsUI.ColorPickers.ColorConverter (Pelneria is not served): hands on to System.Drawing.ColorTranslator.
using System.Drawing;

namespace Pelneria.Common.WinFormsUI.ColorPickers
{
    /// <summary>
    /// Pelneria の ColorConverter の代わり: 色と文字列 (#RRGGBB または色名) の相互変換を System.Drawing.ColorTranslator で行う。
    /// </summary>
    public static class ColorConverter
    {
        public static string ColorToString(Color color)
        {
            return ColorTranslator.ToHtml(color);
        }

        public static Color StringToColor(string text)
        {
            return ColorTranslator.FromHtml(text);
        }
    }
}
