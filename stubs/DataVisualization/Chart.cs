// Stands in for System.Windows.Forms.DataVisualization.Charting, whose Mono build throws NotImplementedException for a
// ChartArea or a Series (no package serves it): only the members ChokeiHistgramDialog calls. The chart draws its first
// series' points as columns with GDI+, each with its axis label under it and its value over it when asked.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum GradientStyle { None, DiagonalLeft }
    public enum ChartColorPalette { None, Pastel }
    public enum SeriesChartType { Column }

    public class Grid { public bool Enabled { get; set; } = true; }
    public class LabelStyle { public double Interval { get; set; } public int Angle { get; set; } }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public string Title { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend { public string Name { get; set; } }

    public class DataPoint
    {
        public double XValue { get; private set; }
        public double YValue { get; private set; }
        public bool IsValueShownAsLabel { get; set; }
        public string AxisLabel { get; set; }
        public void SetValueXY(object x, object y) { XValue = Convert.ToDouble(x); YValue = Convert.ToDouble(y); }
    }

    public class Series
    {
        public Series() { }
        public Series(string name) { Name = name; }
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public List<DataPoint> Points { get; } = new List<DataPoint>();
    }

    public class SeriesCollection : List<Series>
    {
        public Series this[string name] { get { return Find(series => series.Name == name); } }
        public Series Add(string name) { Series series = new Series(name); Add(series); return series; }
    }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public GradientStyle BackGradientStyle { get; set; }
        public ChartColorPalette Palette { get; set; }

        public Chart() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); DoubleBuffered = true; ResizeRedraw = true; }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Series.Count == 0 || ChartAreas.Count == 0) return;
            List<DataPoint> points = Series[Series.Count - 1].Points;
            Axis axisX = ChartAreas[0].AxisX, axisY = ChartAreas[0].AxisY;
            Graphics g = e.Graphics;
            // the plot area leaves room for the Y title on the left and the labels and X title below
            Rectangle area = new Rectangle(50, 20, Math.Max(1, Width - 70), Math.Max(1, Height - 110));
            g.DrawLine(Pens.Black, area.Left, area.Bottom, area.Right, area.Bottom);
            g.DrawLine(Pens.Black, area.Left, area.Top, area.Left, area.Bottom);
            double max = 1;
            foreach (DataPoint point in points) max = Math.Max(max, point.YValue);
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                float width = points.Count == 0 ? 0 : area.Width / (float)points.Count;
                for (int index = 0; index < points.Count; index++)
                {
                    float height = (float)(points[index].YValue / max * (area.Height - 20));
                    RectangleF column = new RectangleF(area.Left + width * index + width * 0.1f, area.Bottom - height, width * 0.8f, height);
                    g.FillRectangle(Brushes.SteelBlue, column);
                    if (points[index].IsValueShownAsLabel)
                        g.DrawString(points[index].YValue.ToString(), Font, Brushes.Black, column.Left + column.Width / 2, column.Top - Font.Height, center);
                    g.DrawString(points[index].AxisLabel, Font, Brushes.Black, new RectangleF(column.Left - width * 0.1f, area.Bottom + 4, width, Font.Height * 2), center);
                }
                g.DrawString(axisX.Title, Font, Brushes.Black, new RectangleF(0, area.Bottom + 8 + Font.Height * 2, Width, Font.Height * 3), center);
            }
            g.DrawString(axisY.Title, Font, Brushes.Black, 4, 2);
        }
    }
}
