using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Owl.Walker
{
    public partial class FormFunction
    {
        #region "コントロールの検索/マウスホイールによるトラックバー値の調整"
        /// <summary>
        /// 指定したコントロール配下を展開し、指定した型のコントロールをすべて返す
        /// </summary>
        /// <param name="parent"></param>
        public static List<T> SearchControl<T>(Control parent) where T : Control
        {
            List<T> controlList = new List<T>();

            foreach (Control control in parent.Controls)
            {
                if (control is T)
                {
                    controlList.Add((T)control);
                }
                controlList.AddRange(SearchControl<T>(control));
            }

            return controlList;
        }

        /// <summary>
        /// マウスホイールで変更されたトラックバーの値が、ホイールの回転方向と逆に変化した場合は、
        /// 変化の向き (符号) を反転させた値にする
        /// </summary>
        /// <param name="trackBar"></param>
        /// <param name="oldValue">変更前の値</param>
        /// <param name="newValue">変更後の値</param>
        /// <param name="trackBarMouseWheel">マウスホイール操作状態</param>
        /// <param name="adjustedValue">調整後の値</param>
        public static void AdjustTrackBarValue(TrackBar trackBar, int oldValue, int newValue,
            TrackBarMouseWheel trackBarMouseWheel, ref int adjustedValue)
        {
            if (trackBarMouseWheel.WheelFlag)
            {
                if ((newValue - oldValue) * trackBarMouseWheel.Delta < 0)
                {
                    adjustedValue = ChangeSign_TrackBarValueTrackBarValueChangedAmount(trackBar, oldValue, newValue);
                }
                trackBarMouseWheel.WheelFlag = false;
            }
        }
        #endregion
    }
}
