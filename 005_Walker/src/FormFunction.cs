/*
 * Static helpers for WinForms screens: filtering key presses, building track bars with positioned
 * tick labels, stepping or mirroring track bar values, guarded ComboBox and TrackBar assignment,
 * TableLayoutPanel sizing, focus queries, clamped text-to-float parsing and TabIndex shifting.
 * InitialSet_TrackBarWithTickLabel sets the bar's range, calls AddTrackBarTickLabel, attaches the
 * wheel handler and returns a TrackBarMouseWheel record of the kind TrackBarMouseWheelEvent writes
 * to. The Check helpers ignore out-of-range input instead of throwing and leave the control
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Owl.Walker.DrawParameters;
using Owl;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;

namespace Owl.Walker
{
    public partial class FormFunction
    {
        #region "文字制限/フォーカス消去/センサ差のチェック/コントロールのTabIndex調整"
        /// <summary>
        /// Marks the key press handled, so the TextBox drops the character, when the character lies
        /// outside the resource-defined range and matches neither of two extra allowed resource
        /// codes; any key inside the range passes through.
        /// </summary>
        public static void CheckText_ForUnsignedFloatTextBox(KeyPressEventArgs e)
        {
            if (e.KeyChar < ResourceArrays.GetInt32(17) || e.KeyChar > ResourceArrays.GetInt32(18))
            {
                if (e.KeyChar != ResourceArrays.GetInt32(19) && e.KeyChar != ResourceArrays.GetInt32(9))
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// When non-null, TickLabelText and HideTickLabelFlag are indexed by tick offset from
        /// MinValue, so they need at least MaxValue - MinValue + 1 entries.
        /// </summary>
        public class TrackBarWithTickLabelInitialSetArgument
        {
            public TrackBar TrackBar;
            public int MinValue;
            public int MaxValue;
            public string[] TickLabelText;
            public bool[] HideTickLabelFlag;
            public Panel TrackBarPanel;
            public Panel TickLabelPanel;
            public MouseEventHandler MouseWheelEvent;
        }
        /// <summary>
        /// Holds the last wheel event; TrackBarMouseWheelEvent sets WheelFlag, and nothing here
        /// clears it.
        /// </summary>
        public class TrackBarMouseWheel
        {
            public bool WheelFlag;
            public int Delta;
        }

        /// <summary>
        /// Each call attaches MouseWheelEvent again and adds another set of labels, so call it once
        /// per track bar. The returned record starts with WheelFlag false and Delta 0.
        /// </summary>
        public static void InitialSet_TrackBarWithTickLabel
            (TrackBarWithTickLabelInitialSetArgument initialSetArgument,
                out TrackBarMouseWheel trackBarMouseWheel)
        {
            TrackBar trackBar = initialSetArgument.TrackBar;

            int minValue = initialSetArgument.MinValue;
            int maxValue = initialSetArgument.MaxValue;
            string[] tickLabelText = initialSetArgument.TickLabelText;
            bool[] hideTickLabelFlag = initialSetArgument.HideTickLabelFlag;
            Panel trackBarPanel = initialSetArgument.TrackBarPanel;
            Panel tickLabelPanel = initialSetArgument.TickLabelPanel;
            MouseEventHandler mouseWheelEvent = initialSetArgument.MouseWheelEvent;

            // Maximum is assigned before Minimum. The labels are built from minValue and maxValue,
            // not from the bar's own values.
            trackBar.Maximum = maxValue;
            trackBar.Minimum = minValue;
            AddTrackBarTickLabel(trackBarPanel, tickLabelPanel, minValue, maxValue, tickLabelText, hideTickLabelFlag);
            trackBar.MouseWheel += mouseWheelEvent;

            trackBarMouseWheel = new TrackBarMouseWheel();
        }
        /// <summary>
        /// Spreads tickMax - tickMin + 1 labels evenly across tickLabelPanel's width; for example,
        /// tickMin 0, tickMax 4 and width 200 give five positions 50 apart. tickMax must exceed
        /// tickMin, because a single label makes the spacing a division by zero. Labels are added
        /// to trackBarPanel but positioned from tickLabelPanel.Location, so they line up only when
        /// tickLabelPanel sits inside trackBarPanel.
        /// </summary>
        public static void AddTrackBarTickLabel
            (Panel trackBarPanel,Panel tickLabelPanel,int tickMin,int tickMax,string[] tickLabelText,bool[] hideTickLabelFlag)
        {
            int labelCount = tickMax - tickMin + 1;
            int left = tickLabelPanel.Location.X;
            int right = left + tickLabelPanel.Width;
            float space = (right - left) / (float)(labelCount - 1);

            for (int j = 0; j < labelCount; j++)
            {
                // A hidden tick still advances j, so the labels after it keep their positions.
                if (hideTickLabelFlag != null && hideTickLabelFlag[j]) { continue; }

                Label label = new Label();
                trackBarPanel.Controls.Add(label);
                label.AutoSize = true;

                // Without label text, the tick value is shown with invariant formatting; for
                // example, tickMin -2 gives -2, -1, 0 and so on.
                if ((tickLabelText == null) == false) { label.Text = tickLabelText[j]; }
                else
                {
                    int z = tickMin + j;
                    label.Text = z.ToString(CultureInfo.InvariantCulture);
                }

                float center = left + j * space;
                // Width is read after AutoSize and Text are set, so the offset comes from the
                // label's measured width divided by a resource factor.
                float labelLeft = center - label.Width / ResourceArrays.GetSingle(6);

                Point location = new Point();
                // AwayFromZero rounds 12.5 to 13 and -12.5 to -13.
                location.X = (int)Math.Round(labelLeft, MidpointRounding.AwayFromZero);
                location.Y = tickLabelPanel.Location.Y;
                label.Location = location;
                // Puts the label above the controls already in the panel, such as the track bar.
                label.BringToFront();
            }
        }
        /// <summary>
        /// Only records the event; the track bar's value is not changed here.
        /// </summary>
        public static void TrackBarMouseWheelEvent(TrackBarMouseWheel trackBarMouseWheel,int mouseWheelDelta)
        {
            trackBarMouseWheel.WheelFlag = true;
            trackBarMouseWheel.Delta = mouseWheelDelta;
        }
        /// <summary>
        /// 設定可能なトラックバーの値を超えたとき、符号を変えて設定可能なトラックバーの値にする
        /// ただし、[+,- or -,+]を探して設定するのは非常に面倒なので、間の値を探さない限り超えた値とする
        /// </summary>
        /// <param name="trackBar"></param>
        /// <param name="oldValue">変更前の値</param>
        /// <param name="newValue">変更後の値</param>
        public static int ChangeSign_TrackBarValueTrackBarValueChangedAmount(TrackBar trackBar, int oldValue, int newValue)
        {
            // Reflects newValue around oldValue, giving 2*oldValue - newValue: old 5 and new 8
            // give 2. With Minimum 0, old 1 and new 4 give -2, which is clamped to 0.
            int b = newValue - oldValue;
            int a = oldValue - b;

            if (a < trackBar.Minimum) { a = trackBar.Minimum; }
            if (a > trackBar.Maximum) { a = trackBar.Maximum; }

            return a;
        }
        /// <summary>
        /// 数値処理では余り変わらない程度の値を除外したトラックバーの値の変化量を返す
        /// </summary>
        /// <param name="oldValue">変更前の値</param>
        /// <param name="newValue">変更後の値</param>
        /// <returns></returns>
        public static int Normalize_TrackBarValueChangedAmount(int oldValue, int newValue)
        {
            // Returns a value at most one step from oldValue in the direction of the change, since
            // b / |b| is 1 or -1 in integer division. Old 5 gives 6 for new 9 and 4 for new 2;
            // equal values return newValue unchanged.
            int a = newValue;
            int b = newValue - oldValue;

            if (b != 0)
            {
                a = oldValue + b / Math.Abs(b);
            }

            return a;
        }
        public static void CheckAndSetTrackBarValue(TrackBar TrackBar, int newValue)
        {
            // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so such
            // values are dropped silently and the bar keeps its current value.
            int minimum = TrackBar.Minimum;
            int maximum = TrackBar.Maximum;

            if (newValue >= minimum && newValue <= maximum)
            {
                TrackBar.Value = newValue;
            }
        }
        public static void SetComboBoxSelectedIndex(ComboBox comboBox, int newSelectedIndex)
        {
            // ComboBox.SelectedIndex throws for values below -1, so the repeated assignment only
            // runs for -1, which clears the selection and is written a second time.
            comboBox.SelectedIndex = newSelectedIndex;

            if (newSelectedIndex < 0)
            {
                comboBox.SelectedIndex = newSelectedIndex;
            }
        }

        public static void CheckAndSetComboBoxSelectedIndex(ComboBox comboBox, int newSelectedIndex)
        {
            // Accepts only 0 to Count - 1. An empty list or an index of -1 leaves the current
            // selection untouched, so this helper cannot clear it.
            int z = comboBox.Items.Count;

            if (newSelectedIndex >= 0 && newSelectedIndex <= z - 1)
            {
                comboBox.SelectedIndex = newSelectedIndex;
            }
        }
        /// <summary>
        /// A width at or above the resource threshold becomes an absolute pixel size, and anything
        /// below it becomes AutoSize; rowWidth holds row heights. Both arrays replace existing
        /// styles by index, so they must not be longer than the panel's ColumnStyles and RowStyles,
        /// and styles past their ends are kept.
        /// </summary>
        public static void SetTableLayoutPanelWidth(TableLayoutPanel tableLayoutPanel,
            float[] columnWidth, float[] rowWidth)
        {
            int columnCount = columnWidth.Length;

            #region Initialize

            for (int c = 0; c < columnCount; c++)
            {
                if (columnWidth[c] >= ResourceArrays.GetSingle(0))
                {
                    tableLayoutPanel.ColumnStyles[c] = new ColumnStyle(SizeType.Absolute, columnWidth[c]);
                }
                else
                {
                    tableLayoutPanel.ColumnStyles[c] = new ColumnStyle(SizeType.AutoSize);
                }
            }

            int rowCount = rowWidth.Length;
            for (int r = 0; r < rowCount; r++)
            {
                if (rowWidth[r] >= ResourceArrays.GetSingle(0))
                {
                    tableLayoutPanel.RowStyles[r] = new RowStyle(SizeType.Absolute, rowWidth[r]);
                }
                else
                {
                    tableLayoutPanel.RowStyles[r] = new RowStyle(SizeType.AutoSize);
                }
            }
            #endregion
        }
        /// <summary>
        /// 指定したコントロールにフォーカスを移す
        /// </summary>
        /// <param name="defaultFocusControl"></param>
        public static void UnFocus(Control defaultFocusControl)
        {
            // Focus returns false when the control can't take focus; that result is ignored, so
            // focus may stay where it was.
            defaultFocusControl.Focus();
        }

        public static bool IsFocusedAnySideMenuTextBox(Control parent)
        {
            // Every text box is visited with no early exit, and an empty list gives false.
            List<TextBox> textBoxList = SearchControl<TextBox>(parent);
            bool isFocused = false;
            foreach (TextBox textBox in textBoxList)
            {
                isFocused |= textBox.Focused;
            }

            return isFocused;
        }

        public static float TextToFloat_InRange(string text, float nowValue, float valueMin, float valueMax)
        {
            float a;
            // float.TryParse uses the current culture. A parsed value is clamped: 12.5 with range
            // 0 to 10 gives 10. If valueMin exceeds valueMax, the minimum wins because it is
            // checked last, and a parsed NaN fails both comparisons and is returned unchanged.
            if (float.TryParse(text, out a))
            {
                if (a > valueMax) { a = valueMax; }
                if (a < valueMin) { a = valueMin; }
            }
            else
            {
                // Unparsable text returns nowValue without clamping it.
                a = nowValue;
            }

            return a;
        }
        /// <summary>
        /// 指定したコントロール配下を展開し、指定したTabIndexの配下のコントロールのTabIndexをインクリメント
        /// 
        /// 例えば、以下の状態で、
        /// TabIndex 1 :ラジオボタン1
        /// TabIndex 2 :ラジオボタン2
        /// TabIndex 3 :ラジオボタン3
        /// TabIndex 2 :追加したいラジオボタン
        /// TabIndex 2 :テキストボックス1  ←テキストボックス1とテキストボックス2が
        /// TabIndex 3 :テキストボックス2  ←被ってるので、他のTabIndexを変更
        /// TabIndex 3 :ラジオボタン3　　　←3も被ってるので、以下略
        ///
        /// 以下のようになる
        /// TabIndex 1 :ラジオボタン1
        /// TabIndex 2 :ラジオボタン2
        /// TabIndex 3 :ラジオボタン3
        /// TabIndex 4 :ラジオボタン4(new!)
        /// TabIndex 5 :テキストボックス1
        /// TabIndex 6 :テキストボックス2
        /// TabIndex 7 :ラジオボタン3
        /// </summary>
        /// <param name="addControl"></param>
        /// <param name="addControlTabIndex"></param>
        /// <param name="parent"></param>
        public static void AddControlAndAdjustTabIndex(Control addControl, Control parent, int addControlTabIndex)
        {
            // Shifting happens before the Add, so the new control is not in the searched list and
            // is not shifted itself. Controls below addControlTabIndex keep their indexes.
            List<Control> b = SearchControl<Control>(parent);

            foreach (Control control in b)
            {
                if (control.TabIndex >= addControlTabIndex)
                {
                    control.TabIndex = control.TabIndex + 1;
                }
            }

            parent.Controls.Add(addControl);
            addControl.TabIndex = addControlTabIndex;
        }
        #endregion
    }
}
