// Stands in for System.Windows.Forms.DataVisualization.Charting because Mono's is not implemented: a plain chart control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Draws its series plainly: columns/bars, lines/splines, pie/doughnut slices, a minimal value axis and a legend strip.</summary>
    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] DefaultColors = {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146),
            Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105), Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221) };
        bool initializing;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public ChartColorPalette Palette { get; set; } = ChartColorPalette.BrightPastel;
        public Color[] PaletteCustomColors { get; set; } = new Color[0];
        public int BorderlineWidth { get; set; } = 1;
        public BorderSkin BorderSkin { get; } = new BorderSkin();

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Invalidate(); }

        internal void Changed() { if (!initializing && IsHandleCreated) Invalidate(); }

        Color PaletteColor(int i)
        {
            var colors = Palette == ChartColorPalette.None && PaletteCustomColors != null && PaletteCustomColors.Length > 0 ? PaletteCustomColors : DefaultColors;
            return colors[i % colors.Length];
        }

        Color SeriesColor(Series s) { return s.Color.IsEmpty ? PaletteColor(Series.IndexOf(s)) : s.Color; }

        static string PointLabel(Series s, DataPoint p)
        {
            string l = !string.IsNullOrEmpty(p.Label) ? p.Label : s.Label;
            // Only #VALX, #VALY and #VAL are replaced, and without format suffixes, so other
            // keywords such as #PERCENT stay as literal text, unlike the library, which expands
            // them.
            if (!string.IsNullOrEmpty(l)) return l.Replace("#VALX", p.AxisLabel).Replace("#VALY", Num(p.YValues[0])).Replace("#VAL", Num(p.YValues[0]));
            return s.IsValueShownAsLabel ? Num(p.YValues[0]) : null;
        }

        static string Num(double v) { return v.ToString(Math.Abs(v - Math.Round(v)) < 1e-9 ? "0" : "0.##"); }

        static string XText(DataPoint p) { return !string.IsNullOrEmpty(p.AxisLabel) ? p.AxisLabel : Num(p.XValue); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var areas = ChartAreas.Count > 0 ? ChartAreas.ToList() : new List<ChartArea> { new ChartArea() };
            Rectangle rc = ClientRectangle;
            int h = rc.Height / areas.Count;
            for (int i = 0; i < areas.Count; i++)
            {
                var a = areas[i];
                var list = Series.Where(s => s.ChartArea == a.Name || (i == 0 && areas.All(y => y.Name != s.ChartArea))).ToList();
                PaintArea(g, a, list, new Rectangle(rc.X, rc.Y + i * h, rc.Width, h));
            }
        }

        void PaintArea(Graphics g, ChartArea a, List<Series> list, Rectangle r)
        {
            if (!a.BackColor.IsEmpty) using (var b = new SolidBrush(a.BackColor)) g.FillRectangle(b, r);
            bool pie = list.Count > 0 && (list[0].ChartType == SeriesChartType.Pie || list[0].ChartType == SeriesChartType.Doughnut);
            // Only the first enabled legend that has an entry is drawn, and DockedToChartArea is
            // not consulted, whereas the library draws every enabled legend.
            var lg = Legends.FirstOrDefault(l => l.Enabled && list.Any(s => s.IsVisibleInLegend && (s.Legend == l.Name || s.Legend == "")));
            if (lg != null)
            {
                var entries = pie ? list[0].Points.Select((p, k) => Tuple.Create(XText(p), p.Color.IsEmpty ? PaletteColor(k) : p.Color))
                                  : list.Where(s => s.IsVisibleInLegend).Select(s => Tuple.Create(s.LegendText != "" ? s.LegendText : s.Name, SeriesColor(s)));
                r = PaintLegend(g, lg, entries.ToList(), r);
            }
            r.Inflate(-4, -4);
            if (r.Width < 10 || r.Height < 10 || list.Count == 0) return;
            if (pie) PaintPie(g, list[0], r, a.BackColor.IsEmpty ? BackColor : a.BackColor);
            else PaintXY(g, a, list, r);
        }

        Rectangle PaintLegend(Graphics g, Legend lg, List<Tuple<string, Color>> entries, Rectangle r)
        {
            var font = lg.Font ?? Font;
            int lh = font.Height + 4;
            using (var fore = new SolidBrush(lg.ForeColor))
            {
                if (lg.Docking == Docking.Top || lg.Docking == Docking.Bottom)
                {
                    var rows = new List<List<Tuple<string, Color, int>>> { new List<Tuple<string, Color, int>>() };
                    int x = 0;
                    foreach (var en in entries)
                    {
                        int w = (int)g.MeasureString(en.Item1, font).Width + lh + 6;
                        if (x + w > r.Width && x > 0) { rows.Add(new List<Tuple<string, Color, int>>()); x = 0; }
                        rows[rows.Count - 1].Add(Tuple.Create(en.Item1, en.Item2, w)); x += w;
                    }
                    int maxRows = Math.Max(1, (int)(r.Height * lg.MaximumAutoSize / 100) / lh);
                    rows = rows.Take(maxRows).ToList();
                    int y = lg.Docking == Docking.Top ? r.Top : r.Bottom - rows.Count * lh;
                    foreach (var row in rows)
                    {
                        int rx = r.Left + (r.Width - row.Sum(t => t.Item3)) / 2;
                        foreach (var t in row) { Swatch(g, t.Item2, rx, y, lh); g.DrawString(t.Item1, font, fore, rx + lh, y + 2); rx += t.Item3; }
                        y += lh;
                    }
                    int used = rows.Count * lh;
                    return lg.Docking == Docking.Top ? new Rectangle(r.X, r.Y + used, r.Width, r.Height - used) : new Rectangle(r.X, r.Y, r.Width, r.Height - used);
                }
                int cw = Math.Min((int)(r.Width * lg.MaximumAutoSize / 100), entries.Select(en => (int)g.MeasureString(en.Item1, font).Width + lh + 6).DefaultIfEmpty(0).Max());
                int cx = lg.Docking == Docking.Left ? r.Left : r.Right - cw, cy = r.Top + 4;
                foreach (var en in entries) { Swatch(g, en.Item2, cx, cy, lh); g.DrawString(en.Item1, font, fore, new RectangleF(cx + lh, cy + 2, cw - lh, lh)); cy += lh; }
                return lg.Docking == Docking.Left ? new Rectangle(r.X + cw, r.Y, r.Width - cw, r.Height) : new Rectangle(r.X, r.Y, r.Width - cw, r.Height);
            }
        }

        static void Swatch(Graphics g, Color c, int x, int y, int lh) { using (var b = new SolidBrush(c)) g.FillRectangle(b, x + 3, y + 3, lh - 6, lh - 6); }

        void PaintPie(Graphics g, Series s, Rectangle r, Color hole)
        {
            int d = Math.Min(r.Width, r.Height);
            var pr = new Rectangle(r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
            double total = s.Points.Sum(p => Math.Abs(p.YValues[0]));
            if (total <= 0) { using (var pen = new Pen(Color.LightGray)) g.DrawEllipse(pen, pr); return; }
            float start = -90;
            var font = s.Font ?? Font;
            using (var lb = new SolidBrush(s.LabelForeColor))
            {
                for (int k = 0; k < s.Points.Count; k++)
                {
                    var p = s.Points[k];
                    float sweep = (float)(Math.Abs(p.YValues[0]) / total * 360);
                    using (var b = new SolidBrush(p.Color.IsEmpty ? PaletteColor(k) : p.Color)) g.FillPie(b, pr, start, sweep);
                    string text = PointLabel(s, p);
                    if (text != null && sweep > 8)
                    {
                        double ang = (start + sweep / 2) * Math.PI / 180, rad = d * (s.ChartType == SeriesChartType.Doughnut ? 0.38 : 0.3);
                        var sz = g.MeasureString(text, font);
                        g.DrawString(text, font, lb, (float)(pr.X + d / 2.0 + Math.Cos(ang) * rad - sz.Width / 2), (float)(pr.Y + d / 2.0 + Math.Sin(ang) * rad - sz.Height / 2));
                    }
                    start += sweep;
                }
            }
            if (s.ChartType == SeriesChartType.Doughnut)
                using (var b = new SolidBrush(hole)) g.FillEllipse(b, pr.X + d / 4, pr.Y + d / 4, d / 2, d / 2);
        }

        void PaintXY(Graphics g, ChartArea a, List<Series> list, Rectangle r)
        {
            bool bar = list.Any(s => s.ChartType == SeriesChartType.Bar);
            int n = list.Max(s => s.Points.Count);
            if (n == 0) return;
            var vals = list.SelectMany(s => s.Points.Select(p => p.YValues[0])).ToList();
            double min = Math.Min(0, vals.Min()), max = Math.Max(0, vals.Max());
            if (max - min < 1e-9) max = min + 1;
            double raw = (max - min) / 4, mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double step = new[] { 1, 2, 2.5, 5, 10 }.Select(m => m * mag).First(m => m >= raw * 0.999);
            min = Math.Floor(min / step) * step; max = Math.Ceiling(max / step) * step;
            Axis vAxis = a.AxisY, cAxis = a.AxisX;
            var vFont = vAxis.LabelStyle.Font ?? Font; var cFont = cAxis.LabelStyle.Font ?? Font;
            bool vLabels = vAxis.LabelStyle.Enabled && vAxis.Enabled != AxisEnabled.False, cLabels = cAxis.LabelStyle.Enabled && cAxis.Enabled != AxisEnabled.False;
            var cats = Enumerable.Range(0, n).Select(k => list.Where(s => k < s.Points.Count).Select(s => XText(s.Points[k])).FirstOrDefault() ?? "").ToList();
            // room for labels: value labels beside the value axis, category labels beside the category axis
            int vw = vLabels ? (int)Math.Max(g.MeasureString(Num(max), vFont).Width, g.MeasureString(Num(min), vFont).Width) + 4 : 0;
            int cw = cLabels ? (int)cats.Max(c => g.MeasureString(c, cFont).Width) + 4 : 0;
            Rectangle pa = bar ? new Rectangle(r.X + Math.Min(cw, r.Width / 3), r.Y, r.Width - Math.Min(cw, r.Width / 3), r.Height - (vLabels ? vFont.Height + 2 : 0))
                               : new Rectangle(r.X + vw, r.Y, r.Width - vw, r.Height - (cLabels ? cFont.Height + 2 : 0));
            if (pa.Width < 4 || pa.Height < 4) return;
            Func<double, float> V = v => bar ? (float)(pa.Left + (v - min) / (max - min) * pa.Width) : (float)(pa.Bottom - (v - min) / (max - min) * pa.Height);
            float slot = (bar ? pa.Height : pa.Width) / (float)n;
            Func<int, float> C = k => bar ? pa.Bottom - slot * (k + 0.5f) : pa.Left + slot * (k + 0.5f);
            // value grid lines and labels
            using (var gp = new Pen(vAxis.MajorGrid.LineColor, Math.Max(1, vAxis.MajorGrid.LineWidth)))
            using (var vb = new SolidBrush(vAxis.LabelStyle.ForeColor))
            using (var cb = new SolidBrush(cAxis.LabelStyle.ForeColor))
            {
                for (double v = min; v <= max + step / 2; v += step)
                {
                    float z = V(v);
                    if (vAxis.MajorGrid.Enabled) { if (bar) g.DrawLine(gp, z, pa.Top, z, pa.Bottom); else g.DrawLine(gp, pa.Left, z, pa.Right, z); }
                    if (!vLabels) continue;
                    var sz = g.MeasureString(Num(v), vFont);
                    if (bar) g.DrawString(Num(v), vFont, vb, Math.Max(r.Left, Math.Min(z - sz.Width / 2, r.Right - sz.Width)), pa.Bottom + 1); else g.DrawString(Num(v), vFont, vb, pa.Left - sz.Width - 2, z - sz.Height / 2);
                }
                if (cLabels)
                {
                    int every = bar ? Math.Max(1, (int)Math.Ceiling(cFont.Height / slot)) : Math.Max(1, (int)Math.Ceiling(cats.Max(c => g.MeasureString(c, cFont).Width + 4) / slot));
                    for (int k = 0; k < n; k += every)
                    {
                        var sz = g.MeasureString(cats[k], cFont);
                        if (bar) g.DrawString(cats[k], cFont, cb, new RectangleF(r.X, C(k) - sz.Height / 2, pa.Left - r.X - 2, sz.Height));
                        else g.DrawString(cats[k], cFont, cb, C(k) - sz.Width / 2, pa.Bottom + 2);
                    }
                }
            }
            using (var ap = new Pen(Color.Gray)) { float z = V(0); if (bar) g.DrawLine(ap, z, pa.Top, z, pa.Bottom); else g.DrawLine(ap, pa.Left, z, pa.Right, z); }
            var rects = list.Where(s => s.ChartType == SeriesChartType.Bar || s.ChartType == SeriesChartType.Column).ToList();
            foreach (var s in list)
            {
                var color = SeriesColor(s);
                var font = s.Font ?? Font;
                using (var lb = new SolidBrush(s.LabelForeColor))
                {
                    int ri = rects.IndexOf(s);
                    if (ri >= 0)
                    {
                        float w = slot * 0.8f / rects.Count;
                        for (int k = 0; k < s.Points.Count; k++)
                        {
                            var p = s.Points[k]; float c0 = C(k) - slot * 0.4f + ri * w, z0 = V(0), z1 = V(p.YValues[0]);
                            var rf = bar ? RectangleF.FromLTRB(Math.Min(z0, z1), c0, Math.Max(z0, z1), c0 + w) : RectangleF.FromLTRB(c0, Math.Min(z0, z1), c0 + w, Math.Max(z0, z1));
                            using (var b = new SolidBrush(p.Color.IsEmpty ? color : p.Color)) g.FillRectangle(b, rf);
                            string text = PointLabel(s, p);
                            if (text == null) continue;
                            var sz = g.MeasureString(text, font);
                            if (bar) g.DrawString(text, font, lb, Math.Min(rf.Right + 2, pa.Right - sz.Width), rf.Top + (rf.Height - sz.Height) / 2);
                            else g.DrawString(text, font, lb, rf.Left + (rf.Width - sz.Width) / 2, Math.Max(pa.Top, rf.Top - sz.Height));
                        }
                        continue;
                    }
                    // Points sit in equal slots by their index, with XValue only giving label
                    // text, whereas the library places them by XValue unless IsXValueIndexed is
                    // set.
                    var pts = s.Points.Select((p, k) => new PointF(C(k), V(p.YValues[0]))).ToArray();
                    using (var pen = new Pen(color, Math.Max(1, s.BorderWidth)))
                    {
                        if (pts.Length == 1) using (var b = new SolidBrush(color)) g.FillEllipse(b, pts[0].X - 3, pts[0].Y - 3, 6, 6);
                        else if (s.ChartType == SeriesChartType.Spline) g.DrawCurve(pen, pts, 0.5f);
                        else if (s.ChartType == SeriesChartType.Point) using (var b = new SolidBrush(color)) foreach (var q in pts) g.FillEllipse(b, q.X - 3, q.Y - 3, 6, 6);
                        else g.DrawLines(pen, pts);
                    }
                    for (int k = 0; k < pts.Length; k++)
                    {
                        string text = PointLabel(s, s.Points[k]);
                        if (text != null) g.DrawString(text, font, lb, pts[k].X - g.MeasureString(text, font).Width / 2, pts[k].Y - font.Height - 2);
                    }
                }
            }
        }
    }
}
