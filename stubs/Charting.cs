/*
 * Stand-in for the ASP.NET Chart control (System.Web.UI.DataVisualization.Charting), which no
 * registry serves and Mono only ships as a throwing copy. It is a plain renderer with just the
 * members that ChartController calls: SaveImage(Stream) writes a Width x Height PNG with
 * System.Drawing showing the background, the title, and each series' points as a line or as
 * columns, each point in its own colour. The other settings are kept and not drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Web.UI.DataVisualization.Charting
{
    public enum SeriesChartType { Line, Column }
    public enum ChartDashStyle { Solid }
    public enum GradientStyle { None, TopBottom, VerticalCenter }
    public enum ChartColorPalette { BrightPastel }
    public enum RenderType { BinaryStreaming }
    public enum BorderSkinStyle { Emboss }
    public enum AntiAliasingStyles { All }
    public enum TextAntiAliasingQuality { Normal }

    public class BorderSkin { public BorderSkinStyle SkinStyle { get; set; } }
    public class LabelStyle { public Font Font { get; set; } public bool Enabled { get; set; } }
    public class Grid { public Color LineColor { get; set; } }
    public class ElementPosition { public float X { get; set; } public float Y { get; set; } public float Width { get; set; } public float Height { get; set; } }

    public class Axis
    {
        public bool IsLabelAutoFit { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Color LineColor { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public double Interval { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class Title
    {
        public string Text { get; set; }
        public Color ShadowColor { get; set; }
        public Font Font { get; set; }
        public int ShadowOffset { get; set; }
        public Color ForeColor { get; set; }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
        public Color Color { get; set; }
        public Color LabelForeColor { get; set; }
    }

    public class Series
    {
        private readonly Dictionary<string, string> custom = new Dictionary<string, string>();
        public string Name { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public Color Color { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; }
        public Color LabelForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public string ChartArea { get; set; }
        public List<DataPoint> Points { get; } = new List<DataPoint>();
        public string this[string name] { get { return custom[name]; } set { custom[name] = value; } }
    }

    public class Chart
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public Color BackColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public int BorderlineWidth { get; set; }
        public ChartColorPalette Palette { get; set; }
        public Color BorderlineColor { get; set; }
        public RenderType RenderType { get; set; }
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public AntiAliasingStyles AntiAliasing { get; set; }
        public TextAntiAliasingQuality TextAntiAliasingQuality { get; set; }
        public List<Title> Titles { get; } = new List<Title>();
        public List<Series> Series { get; } = new List<Series>();
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();

        public void SaveImage(Stream imageStream)
        {
            using (Bitmap bitmap = new Bitmap(Width, Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Rectangle all = new Rectangle(0, 0, Width, Height);
                // The background is always a vertical blend from BackColor to BackSecondaryColor,
                // even when BackGradientStyle is None, where the real Chart paints BackColor
                // alone.
                using (Brush back = new LinearGradientBrush(all, BackColor, BackSecondaryColor.IsEmpty ? BackColor : BackSecondaryColor, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(back, all);
                }
                int top = 10;
                foreach (Title title in Titles)
                {
                    Font font = title.Font ?? SystemFonts.DefaultFont;
                    using (Brush brush = new SolidBrush(title.ForeColor))
                    {
                        // Titles are drawn left-aligned from x 10 and stacked downward, whereas
                        // the real Chart centres a title at the top by default.
                        g.DrawString(title.Text, font, brush, 10, top);
                    }
                    top += (int)font.GetHeight(g) + 10;
                }
                foreach (Series series in Series)
                {
                    // Every series is drawn into the same rectangle whatever its ChartArea, and
                    // Draw scales each one to its own minimum and maximum. The real Chart places
                    // each series in its named area and shares the axis scale among the series in
                    // one area.
                    Draw(g, series, new Rectangle(20, top, Width - 40, Height - top - 20));
                }
                bitmap.Save(imageStream, ImageFormat.Png);
            }
        }

        private static void Draw(Graphics g, Series series, Rectangle area)
        {
            if (series.Points.Count == 0)
            {
                return;
            }
            double max = Math.Max(series.Points.Max(p => p.YValues[0]), 0);
            double min = Math.Min(series.Points.Min(p => p.YValues[0]), 0);
            double span = max - min == 0 ? 1 : max - min;
            float step = (float)area.Width / series.Points.Count;
            Func<double, float> y = v => area.Bottom - (float)((v - min) / span * area.Height);
            PointF previous = PointF.Empty;
            for (int i = 0; i < series.Points.Count; i++)
            {
                DataPoint point = series.Points[i];
                Color color = point.Color.IsEmpty ? series.Color : point.Color;
                float x = area.Left + step * i + step / 2;
                float top = y(point.YValues[0]);
                if (series.ChartType == SeriesChartType.Column)
                {
                    using (Brush brush = new SolidBrush(color))
                    {
                        g.FillRectangle(brush, x - step * 0.3f, Math.Min(top, y(0)), step * 0.6f, Math.Max(Math.Abs(y(0) - top), 1));
                    }
                }
                else
                {
                    using (Pen pen = new Pen(color, Math.Max(series.BorderWidth, 1)))
                    {
                        if (i > 0)
                        {
                            g.DrawLine(pen, previous, new PointF(x, top));
                        }
                        g.DrawEllipse(pen, x - 3, top - 3, 6, 6);
                    }
                    previous = new PointF(x, top);
                }
            }
        }
    }
}
