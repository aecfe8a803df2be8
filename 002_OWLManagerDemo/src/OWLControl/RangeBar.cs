/*
 * Draws a horizontal two-thumb range slider whose lower and upper thumbs the user drags between
 * Minimum and Maximum with the left mouse button. UpdateBarThickness derives the bar rectangle and
 * a pixels-per-unit scale from the control size and range. It runs on each resize and each
 * Refresh, so ConvertValuetoPosition and ConvertPositiontoValue work from current geometry. The
 * mouse handlers share hover flags, pressed flags and a drag anchor: MouseMove sets hover,
 * MouseDown picks a thumb, and later MouseMoves move it in Step increments and raise
 * RangeBarValueChanged. MouseUp reports the release before the flags are cleared, and OnPaint
 * draws everything from that state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace OWLManager.OWLControl
{
    public class RangeBar : Control, INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only for a double-click that lands inside the bar rectangle, not on the thumbs
        /// below it.
        /// </summary>
        public event RangeBarDoubleClickEventHandler RangeBarDoubleClick;
        /// <summary>
        /// Raised on every left-button release over the control, whether or not a thumb was being
        /// dragged.
        /// </summary>
        public event RangeBarThumbMouseUpEventHandler ThumbMouseUp;
        /// <summary>
        /// Raised during a drag each time a thumb's value actually changes, so it can fire many
        /// times per drag.
        /// </summary>
        public event RangeBarValueChangedEventHandler RangeBarValueChanged;

        /// <summary>
        /// Layout constants in pixels. The bar starts ValueRangeLength pixels from the left and
        /// leaves RangeVisibleMarginEitherEnd on the right. BarThickness is the thumb circle's
        /// diameter and the height reserved below the bar for the thumbs.
        /// </summary>
        static int BarLeftOrTopMargin = 5;
        static int BarRightOrBottomMargin = 5;
        static int ValueRangeLength = 28;
        static int RangeVisibleMarginEitherEnd = 28;
        static int BarThickness = 13;

        private int _minimum;
        public int Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                OnPropertyChanged("Minimum");
            }
        }

        private int _maximum = 60;
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                OnPropertyChanged("Maximum");
            }
        }

        private int _minValue;
        /// <summary>
        /// The setter neither validates against Minimum, Maximum or MaxValue nor raises
        /// PropertyChanged or repaints, so code that sets it must call Refresh itself.
        /// </summary>
        public int MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
            }
        }

        private int _maxValue = 60;
        /// <summary>
        /// Like MinValue, setting this skips validation, notification and repaint.
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
            }
        }

        private int _step = 1;
        public int Step
        {
            get { return _step; }
            set
            {
                // Values of zero or less become 1, which keeps the modulo test in the drag code
                // from dividing by zero.
                if (value <= 0) value = 1;
                _step = value;
                OnPropertyChanged("Step");
            }
        }

        private double _valueRatio = 1.0;
        /// <summary>
        /// Scales only the displayed numbers in the range string and tooltip, never the stored
        /// values. Setting it does not repaint.
        /// </summary>
        public double ValueRatio
        {
            get { return _valueRatio; }
            set { _valueRatio = value; }
        }

        private Color _outsideColor = Color.Gray;
        public Color OutsideColor
        {
            get { return _outsideColor; }
            set
            {
                _outsideColor = value;
                OnPropertyChanged("OutsideColor");
            }
        }

        private Color _insideColor = Color.Yellow;
        public Color InsideColor
        {
            get { return _insideColor; }
            set
            {
                _insideColor = value;
                OnPropertyChanged("InsideColor");
            }
        }

        private bool _visibleRangeString = true;
        public bool VisibleRangeString
        {
            get { return _visibleRangeString; }
            set
            {
                _visibleRangeString = value;
                OnPropertyChanged("VisibleRangeString");
            }
        }

        private bool _visibleThumbToolTip = true;
        public bool VisibleThumbToolTip
        {
            get { return _visibleThumbToolTip; }
            set
            {
                _visibleThumbToolTip = value;
                OnPropertyChanged("VisibleThumbToolTip");
            }
        }

        private string _toolTipFormat = "G";
        public string ToolTipFormat
        {
            get { return _toolTipFormat; }
            set
            {
                // Null or empty falls back to "G" because the string is passed straight to
                // double.ToString.
                _toolTipFormat = ((!string.IsNullOrEmpty(value)) ? value : "G");
                OnPropertyChanged("ToolTipFormat");
            }
        }

        private string _toolTipUnit = string.Empty;
        public string ToolTipUnit
        {
            get { return _toolTipUnit; }
            set
            {
                _toolTipUnit = value;
                OnPropertyChanged("ToolTipUnit");
            }
        }

        /// <summary>
        /// Used as a power of ten to divide the shown value, not as a count of format digits. With
        /// MinValue 125, ValueRatio 1.0 and ToolTipDecimal 1, the label value is 12.5.
        /// </summary>
        private int _toolTipDecimal = 0;
        public int ToolTipDecimal
        {
            get { return _toolTipDecimal; }
            set
            {
                _toolTipDecimal = value;
                OnPropertyChanged("ToolTipDecimal");
            }
        }

        /// <summary>
        /// Stay -1 until UpdateBarThickness first runs.
        /// </summary>
        private int BarWidth = -1;
        private int BarHeight = -1;
        /// <summary>
        /// Pixels per value unit along the bar, despite its name.
        /// </summary>
        private double BarHeightRatio = 1.0;

        //BottomThumb：最小値用
        private bool BottomThumbMouseOver = false;
        //TopThumb：最大値用変数
        private bool TopThumbMouseOver = false;
        private bool BottomThumbPressed = false;
        private bool TopThumbPressed = false;

        /// <summary>
        /// The x coordinate that drag deltas are measured from. -1 means no drag is in progress.
        /// </summary>
        private int ThumbPositionCursorOffsetValue = -1;

        private IContainer components;
        private PictureBox picThumb;

        public RangeBar()
            : base()
        {
            this.InitializeComponent();
            // Every mouse move can call Refresh, so double buffering keeps the repeated full
            // repaints from flickering.
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Anti-aliasing smooths the thumb circles' edges.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.DrawBar(e.Graphics);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps BarWidth, BarHeight and the scale in step with the new size before the next
            // paint.
            this.UpdateBarThickness();
        }

        public override void Refresh()
        {
            // Recalculates geometry before each repaint, so a changed Minimum or Maximum reaches
            // the scale on the next draw.
            this.UpdateBarThickness();
            base.Refresh();
        }

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(
                    this, new PropertyChangedEventArgs(name)
                );
            }
            // Each property change therefore recalculates the geometry and repaints the control.
            this.Refresh();
        }

        private void RangeBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            bool preferTopThumb = false;
            // How many value units half a thumb covers. At the default 360x62 size with range 0–60
            // the scale is 304/60 ≈ 5.07, and 6.5/5.07 ≈ 1.28 truncates to 1.
            int halfThumbValue = (int)(1.0 / this.BarHeightRatio * BarThickness / 2.0);
            // When the upper value sits within half a thumb of Minimum, both thumbs overlap at the
            // low end and the lower one cannot move further down, so the upper thumb gets priority
            // and can be dragged away.
            if (this.Minimum + halfThumbValue >= this.MaxValue)
            {
                preferTopThumb = true;
            }
            if (this.BottomThumbMouseOver || this.TopThumbMouseOver)
            {
                // Anchors the drag at the press point, so the first move shifts the thumb by the
                // cursor's offset instead of jumping its centre to the cursor.
                this.ThumbPositionCursorOffsetValue = e.X;
            }
            if (preferTopThumb)
            {
                if (this.TopThumbMouseOver)
                {
                    this.TopThumbPressed = true;
                    return;
                }
                if (this.BottomThumbMouseOver)
                {
                    this.BottomThumbPressed = true;
                }
                return;
            }
            // Outside that crowded case, the lower thumb wins when both are hovered.
            if (this.BottomThumbMouseOver)
            {
                this.BottomThumbPressed = true;
                return;
            }
            if (this.TopThumbMouseOver)
            {
                this.TopThumbPressed = true;
            }
        }

        private void RangeBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The event must be raised before ResetThumbState, because OnRangeBarThumbMouseUp
            // reads the pressed flags to decide which thumb and value to report.
            this.OnRangeBarThumbMouseUp();
            this.ResetThumbState();
        }

        private void RangeBar_MouseMove(object sender, MouseEventArgs e)
        {
            bool needsRefresh = false;
            int bottomThumbPosition = this.ConvertValuetoPosition(this.MinValue);
            int topThumbPosition = this.ConvertValuetoPosition(this.MaxValue);
            // Thumbs sit 3 pixels below the bar, in a square band BarThickness high. A hit is any
            // point within half a thumb (6 pixels) of a thumb's centre x inside that band, and
            // both flags can be true when the thumbs overlap.
            int thumbTop = BarLeftOrTopMargin + this.BarHeight + 3;
            int thumbBottom = thumbTop + BarThickness;
            int halfThumb = BarThickness / 2;
            if (e.Y < thumbTop || e.Y > thumbBottom)
            {
                this.BottomThumbMouseOver = false;
                this.TopThumbMouseOver = false;
            }
            else
            {
                this.BottomThumbMouseOver = e.X >= bottomThumbPosition - halfThumb && e.X <= bottomThumbPosition + halfThumb;
                this.TopThumbMouseOver = e.X >= topThumbPosition - halfThumb && e.X <= topThumbPosition + halfThumb;
            }
            if (this.VisibleThumbToolTip)
            {
                // The hover tooltip depends on the flags just set, so it is repainted on each
                // move.
                needsRefresh = true;
            }
            if (e.Button == MouseButtons.Left)
            {
                if (this.BottomThumbPressed)
                {
                    // The first move uses the press-time cursor x as anchor. After any accepted
                    // change the anchor becomes the thumb's new centre, so later positions reduce
                    // to the cursor x itself.
                    int position = this.ConvertValuetoPosition(this.MinValue) + (e.X - this.ThumbPositionCursorOffsetValue);
                    int maxValue = this.MaxValue;
                    // The cast truncates, so positions map down. At scale ≈5.07, value 30 draws at
                    // x=179, but x=179 maps back to 29.
                    int value = this.ConvertPositiontoValue(position);
                    if (value <= this.Minimum)
                    {
                        value = this.Minimum;
                    }
                    else if (value >= maxValue)
                    {
                        value = maxValue;
                    }
                    // Only moves that are a whole number of Steps from the current value are
                    // accepted. With Step 5 and MinValue 10, a candidate of 13 is ignored until
                    // the cursor reaches 15 or 5.
                    if ((this.MinValue - value) % this.Step == 0 && this.MinValue != value)
                    {
                        this.MinValue = value;
                        this.ThumbPositionCursorOffsetValue = this.ConvertValuetoPosition(this.MinValue);
                        if (this.RangeBarValueChanged != null)
                        {
                            this.RangeBarValueChanged(this, new EventArgs());
                        }
                    }
                    needsRefresh = true;
                }
                else if (this.TopThumbPressed)
                {
                    int position = this.ConvertValuetoPosition(this.MaxValue) + (e.X - this.ThumbPositionCursorOffsetValue);
                    int minValue = this.MinValue;
                    int value = this.ConvertPositiontoValue(position);
                    // Mirrors the lower-thumb case: clamped to Maximum above and to the current
                    // MinValue below, so the thumbs can meet but not cross.
                    if (value >= this.Maximum)
                    {
                        value = this.Maximum;
                    }
                    else if (value <= minValue)
                    {
                        value = minValue;
                    }
                    if ((this.MaxValue - value) % this.Step == 0 && this.MaxValue != value)
                    {
                        this.MaxValue = value;
                        this.ThumbPositionCursorOffsetValue = this.ConvertValuetoPosition(this.MaxValue);
                        if (this.RangeBarValueChanged != null)
                        {
                            this.RangeBarValueChanged(this, new EventArgs());
                        }
                    }
                    needsRefresh = true;
                }
            }
            if (needsRefresh)
            {
                this.Refresh();
            }
        }

        private void RangeBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Accepts only points inside the bar rectangle: x from ValueRangeLength to its right
            // edge, y from the top margin to the bar's bottom.
            if (e.X < ValueRangeLength || e.X > ValueRangeLength + this.BarWidth)
            {
                return;
            }
            if (e.Y < BarLeftOrTopMargin || e.Y > BarLeftOrTopMargin + this.BarHeight)
            {
                return;
            }
            if (this.RangeBarDoubleClick != null)
            {
                this.RangeBarDoubleClick(this, e);
            }
        }

        private void RangeBar_MouseLeave(object sender, EventArgs e)
        {
        }

        private void RangeBar_MouseEnter(object sender, EventArgs e)
        {
            // If a thumb is still marked pressed when the pointer comes in, its release is
            // reported before the state is cleared, so listeners still see a ThumbMouseUp for that
            // drag.
            if (this.BottomThumbPressed || this.TopThumbPressed)
            {
                this.OnRangeBarThumbMouseUp();
            }
            this.ResetThumbState();
        }

        private void RangeBar_EnabledChanged(object sender, EventArgs e)
        {
            // Disabling mid-drag drops any pressed or hover state.
            this.ResetThumbState();
        }

        private void RangeBar_Leave(object sender, EventArgs e)
        {
            // Repaints on focus changes.
            this.Refresh();
        }

        private void RangeBar_Enter(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void ResetThumbState()
        {
            this.ThumbPositionCursorOffsetValue = -1;
            this.BottomThumbPressed = false;
            this.TopThumbPressed = false;
            this.BottomThumbMouseOver = false;
            this.TopThumbMouseOver = false;
            // Repaints so that hover tooltips disappear.
            this.Refresh();
        }

        private void OnRangeBarThumbMouseUp()
        {
            if (this.ThumbMouseUp == null)
            {
                return;
            }
            // If neither thumb is pressed, TouchThumb and Value keep the argument type's defaults.
            RangeBarThumbMouseUpEventArgs rangeBarThumbMouseUpEventArg = new RangeBarThumbMouseUpEventArgs();
            if (this.BottomThumbPressed)
            {
                rangeBarThumbMouseUpEventArg.TouchThumb = RangeBarThumbMouseUpEventArgs.ThumbType.MinThumb;
                rangeBarThumbMouseUpEventArg.Value = this.MinValue;
            }
            else if (this.TopThumbPressed)
            {
                rangeBarThumbMouseUpEventArg.TouchThumb = RangeBarThumbMouseUpEventArgs.ThumbType.MaxThumb;
                rangeBarThumbMouseUpEventArg.Value = this.MaxValue;
            }
            this.ThumbMouseUp(this, rangeBarThumbMouseUpEventArg);
        }

        private void UpdateBarThickness()
        {
            this.BarWidth = this.Width - ValueRangeLength - RangeVisibleMarginEitherEnd;
            // At the default 360x62 size this gives BarWidth 304 and BarHeight 39, the height left
            // after both margins and the thumb row.
            this.BarHeight = this.Height - BarLeftOrTopMargin - BarRightOrBottomMargin - BarThickness;
            this.BarHeightRatio = (double) this.BarWidth / (double) (this.Maximum - this.Minimum);
        }

        private int ConvertValuetoPosition(double Value)
        {
            // Maps a value to an x pixel. With Minimum 0 and scale ≈5.07, value 30 gives 28 + 151
            // = 179.
            return ValueRangeLength + (int) (this.BarHeightRatio * (Value - (double) this.Minimum));
        }

        private int ConvertPositiontoValue(int Position)
        {
            return (int) (1.0 / this.BarHeightRatio * (double) (Position - ValueRangeLength)) + this.Minimum;
        }

        private void DrawBar(Graphics graphics)
        {
            if (this.Enabled)
            {
                Brush shadowBrush = new SolidBrush(Color.DarkGray);
                // A dark-gray rectangle 2 pixels larger than the bar shows as a drop shadow on the
                // right and bottom edges, only while enabled.
                graphics.FillRectangle(shadowBrush, ValueRangeLength, BarLeftOrTopMargin, this.BarWidth + 2, this.BarHeight + 2);
                shadowBrush.Dispose();
            }
            Brush outsideBrush = new SolidBrush(this.OutsideColor);
            graphics.FillRectangle(outsideBrush, ValueRangeLength, BarLeftOrTopMargin, this.BarWidth, this.BarHeight);
            outsideBrush.Dispose();
            Brush insideBrush = new SolidBrush(this.InsideColor);
            int minPosition = this.ConvertValuetoPosition(this.MinValue);
            int maxPosition = this.ConvertValuetoPosition(this.MaxValue);
            // The selected range between the two thumb centres is painted over the outside colour.
            graphics.FillRectangle(insideBrush, minPosition, BarLeftOrTopMargin, maxPosition - minPosition, this.BarHeight);
            insideBrush.Dispose();
            Pen borderPen = new Pen(Color.Black);
            borderPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            graphics.DrawRectangle(borderPen, ValueRangeLength - 1, BarLeftOrTopMargin - 1, this.BarWidth + 1, this.BarHeight + 1);
            borderPen.Dispose();
            // The upper thumb is drawn first, so the lower thumb sits on top where they overlap.
            this.DrawThumb(graphics, this.MaxValue);
            this.DrawThumb(graphics, this.MinValue);
            if (this.VisibleThumbToolTip)
            {
                // Drawn last so the tooltip lies over the bar and thumbs.
                this.DrawThumbToolTip(graphics);
            }
        }

        private void DrawThumb(Graphics graphics, double value)
        {
            int position = this.ConvertValuetoPosition(value);
            int thumbTop = BarLeftOrTopMargin + this.BarHeight + 3;
            int halfThumb = BarThickness / 2;
            Pen linePen = new Pen(this.Enabled ? Color.White : Color.Gray);
            // A vertical marker line runs from the bar's top down to the thumb circle.
            graphics.DrawLine(linePen, position, BarLeftOrTopMargin, position, thumbTop);
            linePen.Dispose();
            if (this.Enabled)
            {
                Brush shadowBrush = new SolidBrush(Color.DarkGray);
                // The shadow circle is offset 1 pixel right and down.
                graphics.FillEllipse(shadowBrush, position - halfThumb + 1, thumbTop + 1, BarThickness, BarThickness);
                shadowBrush.Dispose();
            }
            Brush thumbBrush = new SolidBrush(this.InsideColor);
            graphics.FillEllipse(thumbBrush, position - halfThumb, thumbTop, BarThickness, BarThickness);
            thumbBrush.Dispose();
            if (this.Enabled)
            {
                Pen outlinePen = new Pen(Color.Black);
                graphics.DrawEllipse(outlinePen, position - halfThumb, thumbTop, BarThickness, BarThickness);
                outlinePen.Dispose();
            }
            // This and the range string are drawn on every DrawThumb call, so twice per paint at
            // the same spot with a brush of alpha 145.
            if (!string.IsNullOrEmpty(this.Text))
            {
                Size textSize = TextRenderer.MeasureText(this.Text, this.Font);
                Brush textBrush = new SolidBrush(Color.FromArgb(145, this.Enabled ? Color.White : Color.Silver));
                // Left-aligned 5 pixels inside the bar and centred vertically on it.
                graphics.DrawString(this.Text, this.Font, textBrush, new System.Drawing.Point(ValueRangeLength + 5, BarLeftOrTopMargin + this.BarHeight / 2 - textSize.Height / 2 + 1));
                textBrush.Dispose();
            }
            if (this.VisibleRangeString)
            {
                double scale = Math.Pow(10.0, this.ToolTipDecimal);
                double minimum = this.MinValue * this.ValueRatio / scale;
                double maximum = this.MaxValue * this.ValueRatio / scale;
                // With MinValue 0, MaxValue 60, ValueRatio 1.0, ToolTipDecimal 0, format "G" and
                // unit "s", the result is "0 - 60s", centred in the bar.
                string str = string.Concat(minimum.ToString(this.ToolTipFormat), " - ", maximum.ToString(this.ToolTipFormat), this.ToolTipUnit);
                Size size = TextRenderer.MeasureText(str, this.Font);
                Brush brush = new SolidBrush(Color.FromArgb(145, this.Enabled ? Color.White : Color.Silver));
                graphics.DrawString(str, this.Font, brush, new System.Drawing.Point(ValueRangeLength + this.BarWidth / 2 - size.Width / 2, BarLeftOrTopMargin + this.BarHeight / 2 - size.Height / 2 + 1));
                brush.Dispose();
            }
        }

        private void DrawThumbToolTip(Graphics graphics)
        {
            int position = 0;
            double scale = Math.Pow(10.0, this.ToolTipDecimal);
            string str = string.Empty;
            // The lower thumb wins when both are hovered. A pressed thumb blocks the other one's
            // tooltip. With neither hovered nor pressed, an empty string is drawn at position 0.
            if (!this.TopThumbPressed && (this.BottomThumbMouseOver || this.BottomThumbPressed))
            {
                position = this.ConvertValuetoPosition(this.MinValue);
                double minimum = this.MinValue * this.ValueRatio / scale;
                str = minimum.ToString(this.ToolTipFormat) + this.ToolTipUnit;
            }
            else if (!this.BottomThumbPressed && (this.TopThumbMouseOver || this.TopThumbPressed))
            {
                position = this.ConvertValuetoPosition(this.MaxValue);
                double maximum = this.MaxValue * this.ValueRatio / scale;
                str = maximum.ToString(this.ToolTipFormat) + this.ToolTipUnit;
            }
            Size size = TextRenderer.MeasureText(graphics, str, this.Font);
            int left = position - size.Width / 2;
            // The label sits inside the bar, 2 pixels above its bottom edge, just over the thumb.
            int top = BarLeftOrTopMargin + this.BarHeight - size.Height - 2;
            // Keeps the label inside the control's width near either end.
            if (left <= 0)
            {
                left = 0;
            }
            else if (left + size.Width >= this.Width)
            {
                left = this.Width - size.Width;
            }
            // Black text on a dark-gray box is drawn one pixel up and left, then again on white,
            // which leaves a dark edge along the top and left of the box.
            TextRenderer.DrawText(graphics, str, this.Font, new System.Drawing.Point(left - 1, top - 1), Color.Black, Color.DarkGray);
            TextRenderer.DrawText(graphics, str, this.Font, new System.Drawing.Point(left, top), Color.Black, Color.White);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the mouse, focus and enabled handlers. Size is set after ClientSize, so the
        /// control starts at 360x62.
        /// </summary>
        private void InitializeComponent()
        {
            this.picThumb = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picThumb)).BeginInit();
            this.SuspendLayout();
            // 
            // picThumb
            // 
            this.picThumb.Location = new System.Drawing.Point(0, 0);
            this.picThumb.Name = "picThumb";
            this.picThumb.Size = new System.Drawing.Size(60, 155);
            this.picThumb.TabIndex = 0;
            this.picThumb.TabStop = false;
            // 
            // RangeBar
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(155, 193);
            this.Size = new System.Drawing.Size(360, 62);
            this.EnabledChanged += new System.EventHandler(this.RangeBar_EnabledChanged);
            this.Enter += new System.EventHandler(this.RangeBar_Enter);
            this.Leave += new System.EventHandler(this.RangeBar_Leave);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RangeBar_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RangeBar_MouseDown);
            this.MouseEnter += new System.EventHandler(this.RangeBar_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.RangeBar_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RangeBar_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RangeBar_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picThumb)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
