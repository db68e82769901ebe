// Stands in for System.Windows.Forms.DataVisualization.Charting because Mono's is not implemented: the chart's parts.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Spline, Bar, Column, Pie, Doughnut }
    public enum ChartValueType { Auto, Double, Single, Int32, UInt32, String, DateTime }
    [Flags] public enum LabelAutoFitStyles { None = 0, IncreaseFont = 1, DecreaseFont = 2, WordWrap = 64 }
    [Flags] public enum LabelAlignmentStyles { Top = 1, Bottom = 2, Right = 4, Left = 8 }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartColorPalette { None, BrightPastel }
    public enum LegendTableStyle { Auto, Wide, Tall }
    public enum LabelOutsidePlotAreaStyle { Partial, Yes, No }
    public enum AxisEnabled { Auto, True, False }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
        internal Chart Chart;
    }

    /// <summary>A list of chart elements that also finds an element by its name (as Chart.Series["x"]).</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        readonly Chart owner;
        internal ChartNamedElementCollection(Chart owner) { this.owner = owner; }
        public T this[string name]
        {
            get
            {
                foreach (T e in this) if (e.Name == name) return e;
                throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + typeof(T).Name + "Collection'.");
            }
        }
        public T FindByName(string name) { foreach (T e in this) if (e.Name == name) return e; return null; }
        protected override void InsertItem(int index, T item) { item.Chart = owner; base.InsertItem(index, item); owner.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Changed(); }
        protected override void ClearItems() { base.ClearItems(); owner.Changed(); }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public int LineWidth { get; set; } = 1;
        public Color LineColor { get; set; } = Color.Black;
        /// <summary>
        /// The chart never reads this and picks its own grid step, whereas the library spaces grid
        /// lines by a non-zero Interval.
        /// </summary>
        public double Interval { get; set; }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Axis
    {
        public AxisEnabled Enabled { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public int LineWidth { get; set; } = 1;
        public Grid MajorGrid { get; } = new Grid();
        public Grid MajorTickMark { get; } = new Grid();
    }

    public class ElementPosition
    {
        /// <summary>
        /// These are never read: areas always split the control's height equally, whereas the
        /// library places an area at these percentages when Auto is false.
        /// </summary>
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Color BackColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
        public Docking Docking { get; set; } = Docking.Right;
        public string DockedToChartArea { get; set; } = "NotSet";
        public float MaximumAutoSize { get; set; } = 50F;
        public LegendTableStyle TableStyle { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class BorderSkin
    {
        public int BorderWidth { get; set; } = 1;
    }

    public class SmartLabelStyle
    {
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
        public LabelAlignmentStyles MovingDirection { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public string AxisLabel { get; set; } = "";
        public string Label { get; set; } = "";
        /// <summary>
        /// This stub never shows the tooltip, whereas the library shows it when the pointer rests
        /// on the point.
        /// </summary>
        public string ToolTip { get; set; } = "";
        public Color Color { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        /// <summary>Adds a point; a text X becomes the point's axis label. Returns the point's index.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var p = new DataPoint { YValues = new double[Math.Max(1, yValue.Length)] };
            if (xValue is string s) p.AxisLabel = s;
            else if (xValue is DateTime d) p.XValue = d.ToOADate();
            else if (xValue != null) p.XValue = Convert.ToDouble(xValue);
            for (int i = 0; i < yValue.Length; i++) p.YValues[i] = yValue[i] == null || yValue[i] is DBNull ? 0 : Convert.ToDouble(yValue[i]);
            Add(p);
            return Count - 1;
        }
        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); series.Chart?.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); series.Chart?.Changed(); }
        protected override void ClearItems() { base.ClearItems(); series.Chart?.Changed(); }
    }

    public class Series : ChartNamedElement
    {
        public Series() { Points = new DataPointCollection(this); }
        public DataPointCollection Points { get; }
        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Font Font { get; set; }
        public bool IsXValueIndexed { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public string Label { get; set; } = "";
        public Color LabelForeColor { get; set; } = Color.Black;
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
    }
}
