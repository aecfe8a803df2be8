/*
 * Holds a color as four bytes and builds one from an OpenTK Color4 by clamping each float channel
 * to 0..1 and scaling it by 255, while GetRGBArray hands out the three color bytes without alpha.
 */
using System;
using OpenTK.Graphics;

namespace Owl.Walker.Data
{
    /// <summary>
    /// 0〜255の整数でRGB値を保持するクラスです
    /// </summary>
    public class ByteColor
    {
        /// <summary>
        /// 赤要素
        /// </summary>
        public Byte Red;

        /// <summary>
        /// 緑要素
        /// </summary>
        public Byte Green;

        /// <summary>
        /// 青要素
        /// </summary>
        public Byte Blue;

        /// <summary>
        /// 透明度
        /// </summary>
        public Byte Alpha;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ByteColor(Byte red, Byte green, Byte blue, Byte alpha = 255)
        {
            Red = red;
            Green = green;
            Blue = blue;
            // Alpha defaults to 255 when the caller omits it, as GroundVtk does for its vertex
            // colors.
            Alpha = alpha;
        }

        /// <summary>
        /// RGB値を配列で取得します
        /// </summary>
        public Byte[] GetRGBArray()
        {
            // A new array is built on each call, so changing its entries does not change this
            // object, and alpha is left out.
            Byte[] copyColor = { Red, Green, Blue };

            return copyColor;
        }

        /// <summary>
        /// Float値からByteへ変換します
        /// </summary>
        public static ByteColor ConvertToByteColor(Color4 color4Color)
        {
            byte red = ConvertColor4ToByte(color4Color.R);
            byte green = ConvertColor4ToByte(color4Color.G);
            byte blue = ConvertColor4ToByte(color4Color.B);
            byte alpha = ConvertColor4ToByte(color4Color.A);

            return new ByteColor(red, green, blue, alpha);
        }

        /// <summary>
        /// 変換する
        /// </summary>
        private static byte ConvertColor4ToByte(float value)
        {
            if (value < 0) value = 0;
            if (value > 1) value = 1;
            // The cast truncates rather than rounds, so 0.5 gives 127.5 and then 127, and only an
            // input of 1 or more reaches 255.
            return (byte)(value * 255);
        }
    }
}
