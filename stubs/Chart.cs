// Stand-in for the framework's chart control: Mono's System.Windows.Forms.DataVisualization is an
// unimplemented skeleton. This assembly has a name of its own so that Mono never binds that skeleton.
// It draws each series as a step line scaled to the axes' Minimum and Maximum, grid lines at each
// Interval, and a legend of the series names while Legends[0].Enabled. Only the members that the
// panels use are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only the step line type exists in this stub; the library's SeriesChartType holds many more
    /// chart types.
    /// </summary>
    public enum SeriesChartType { StepLine }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Sienna, Color.DeepPink, Color.Teal };

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Series = new SeriesCollection(this);
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartElementCollection<Legend> Legends { get; private set; }
        public SeriesCollection Series { get; private set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        internal void Changed()
        {
            if (IsHandleCreated && !InvokeRequired) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0) return;
            Graphics g = e.Graphics;
            ChartArea area = ChartAreas[0];
            var plot = new Rectangle(10, 6, Math.Max(1, Width - 20), Math.Max(1, Height - 26));
            // This stub draws every series into the first chart area whatever its ChartArea name.
            // An unset Minimum or Maximum takes the data's exact extreme, where the library works
            // out its own automatic axis range.
            double[] xRange = Range(area.AxisX, Series.SelectMany(s => s.Points.Select(p => p.XValue)));
            double[] yRange = Range(area.AxisY, Series.SelectMany(s => s.Points.Select(p => p.YValues[0])));
            Func<double, float> toX = x => (float)(plot.Left + (x - xRange[0]) / (xRange[1] - xRange[0]) * plot.Width);
            Func<double, float> toY = y => (float)(plot.Bottom - (y - yRange[0]) / (yRange[1] - yRange[0]) * plot.Height);

            // An Interval of 0 draws no grid lines or labels here, whereas in the library 0 means
            // an automatic interval.
            using (var grid = new Pen(area.AxisX.MajorGrid.LineColor))
                for (double x = xRange[0]; area.AxisX.Interval > 0 && x <= xRange[1]; x += area.AxisX.Interval)
                {
                    g.DrawLine(grid, toX(x), plot.Top, toX(x), plot.Bottom);
                    if (area.AxisX.LabelStyle.Enabled)
                        g.DrawString(x.ToString(), Font, Brushes.Gray, toX(x) - 6, plot.Bottom + 2);
                }
            using (var grid = new Pen(area.AxisY.MajorGrid.LineColor))
                for (double y = yRange[0]; area.AxisY.Interval > 0 && y <= yRange[1]; y += area.AxisY.Interval)
                    g.DrawLine(grid, plot.Left, toY(y), plot.Right, toY(y));
            using (var border = new Pen(area.BorderColor))
                g.DrawRectangle(border, plot);

            g.SetClip(plot);
            for (int i = 0; i < Series.Count; i++)
            {
                var points = new List<PointF>();
                foreach (DataPoint p in Series[i].Points)
                {
                    // A step line holds each value until the next point's X.
                    if (points.Count > 0) points.Add(new PointF(toX(p.XValue), points[points.Count - 1].Y));
                    points.Add(new PointF(toX(p.XValue), toY(p.YValues[0])));
                }
                // Series colours come from this fixed palette by series index rather than the
                // library's default palette. Axis lines, tick marks, minor grids and cursors are
                // never drawn by this stub.
                if (points.Count > 1)
                    using (var pen = new Pen(Palette[i % Palette.Length], Math.Max(1, Series[i].BorderWidth)))
                        g.DrawLines(pen, points.ToArray());
            }
            g.ResetClip();

            // Every series is listed in the first legend here, whatever its Legend name.
            if (Legends.Count > 0 && Legends[0].Enabled && Series.Count > 0)
            {
                int rowHeight = Font.Height + 2;
                int width = (int)Series.Max(s => g.MeasureString(s.Name, Font).Width) + 24;
                var box = new Rectangle(plot.Right - width - 4, plot.Top + 4, width, rowHeight * Series.Count + 4);
                g.FillRectangle(Brushes.WhiteSmoke, box);
                g.DrawRectangle(Pens.Gray, box);
                for (int i = 0; i < Series.Count; i++)
                {
                    int y = box.Top + 2 + i * rowHeight;
                    using (var brush = new SolidBrush(Palette[i % Palette.Length]))
                        g.FillRectangle(brush, box.Left + 4, y + rowHeight / 2 - 2, 12, 4);
                    g.DrawString(Series[i].Name, Font, Brushes.Black, box.Left + 20, y);
                }
            }
        }

        /// <summary>The axis' Minimum and Maximum where set, else the data's own range.</summary>
        private static double[] Range(Axis axis, IEnumerable<double> values)
        {
            double min = axis.Minimum, max = axis.Maximum;
            if (double.IsNaN(min)) min = values.DefaultIfEmpty(0).Min();
            if (double.IsNaN(max)) max = values.DefaultIfEmpty(1).Max();
            if (max <= min) max = min + 1;
            return new[] { min, max };
        }
    }

    /// <summary>A part of the chart whose changes repaint it.</summary>
    public abstract class ChartElement
    {
        internal Chart Owner;
        internal void Changed() { if (Owner != null) Owner.Changed(); }
    }

    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly Chart m_owner;
        internal ChartElementCollection(Chart owner) { m_owner = owner; }

        protected override void InsertItem(int index, T item) { item.Owner = m_owner; base.InsertItem(index, item); m_owner.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_owner.Changed(); }
        protected override void ClearItems() { base.ClearItems(); m_owner.Changed(); }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart owner) : base(owner) { }

        public Series Add(string name)
        {
            var series = new Series { Name = name };
            Add(series);
            return series;
        }
    }

    public class ChartArea : ChartElement
    {
        public string Name { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
    }

    public class Axis
    {
        public Color LineColor { get; set; } = Color.Black;
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.LightGray;
    }

    public class TickMark : Grid { }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
    }

    public class Cursor
    {
        public double LineWidth { get; set; } = 1;
    }

    public class Legend : ChartElement
    {
        private bool m_enabled = true;
        public string Name { get; set; }
        public string DockedToChartArea { get; set; }
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; Changed(); }
        }
    }

    public class Series : ChartElement
    {
        public Series() { Points = new DataPointCollection(this); }
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color LabelForeColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; private set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series m_series;
        internal DataPointCollection(Series series) { m_series = series; }

        /// <summary>Replaces the points with one per X value, paired with the Y value at the same index.</summary>
        public void DataBindXY(IEnumerable xValue, IEnumerable yValue)
        {
            Clear();
            double[] ys = yValue.Cast<object>().Select(Convert.ToDouble).ToArray();
            int i = 0;
            foreach (object x in xValue)
            {
                if (i >= ys.Length) break;
                Add(new DataPoint { XValue = Convert.ToDouble(x), YValues = new[] { ys[i++] } });
            }
            m_series.Changed();
        }
    }
}
