/*
 * Renders index values as PNG chart images with System.Web.UI.DataVisualization. Each chart action
 * base64-decodes the index code and loads its values through IdxIndexDAO. It then builds a Chart,
 * adds a title, one series and one chart area from the matching helper methods, and streams the
 * image bytes back. The line and column variants differ in size, colours, label display and area
 * layout. Both colour a point red when its value lies on or beyond the configured thresholds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using ElnoFen.Models.Chart;
using ElnoFen.DAO.Idx;
using System.Drawing;
using System.Web.UI.DataVisualization.Charting;
using ElnoFen.DAO.Mst;
using ElnoFen.Models.Mst;
using ElnoFen.Utils;
using OfficeOpenXml;
using System.IO;
using System.Drawing.Drawing2D;

namespace ElnoFen.Controllers
{
    public class ChartController : BaseController
    {
        // GET: /Chart/

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// No decoding is done here; CreateChart and CreateColumnChart decode their indexCode
        /// argument themselves.
        /// </summary>
        public ActionResult IndexLineChart(string indexCode)
        {
            IndexChartModels idxIndex = new IndexChartModels();
            idxIndex.indexCode = indexCode;
            return View(idxIndex);
        }

        public FileResult CreateChart(string indexCode)
        {
            // The argument arrives base64-encoded; the decoded text is both the DAO query key and
            // the chart title.
            indexCode = StringUtils.base64Decode(indexCode);
            SeriesChartType chartType = SeriesChartType.Line;
            IdxIndexDAO idxIndexDAO = new IdxIndexDAO(mapper);
            IList<IndexChartModels> results = idxIndexDAO.GetIndexListChart(indexCode);

            // Width and Height are in pixels, giving a 1000×500 image; the background fades from
            // top to bottom, from light blue to white.
            Chart chart = new Chart();
            chart.Width = 1000;
            chart.Height = 500;
            chart.BackColor = Color.FromArgb(211, 223, 240);
            chart.BorderlineDashStyle = ChartDashStyle.Solid;
            chart.BackSecondaryColor = Color.White;
            chart.BackGradientStyle = GradientStyle.TopBottom;
            chart.BorderlineWidth = 1;
            chart.Palette = ChartColorPalette.BrightPastel;
            chart.BorderlineColor = Color.FromArgb(26, 59, 105);
            chart.RenderType = RenderType.BinaryStreaming;
            chart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chart.AntiAliasing = AntiAliasingStyles.All;
            chart.TextAntiAliasingQuality = TextAntiAliasingQuality.Normal;

            chart.Titles.Add(CreateLineTitle(indexCode));
            // The series names its chart area "Result Chart", so the area created below must carry
            // the same name or the series has no area to draw in.
            chart.Series.Add(CreateLineSeries(results, chartType));
            chart.ChartAreas.Add(CreateLineChartArea());

            // The whole image is buffered in memory and returned as a byte array with a PNG
            // content type.
            MemoryStream imageStream = new MemoryStream();
            chart.SaveImage(imageStream);
            return File(imageStream.ToArray(), "image/png");
        }

        public Title CreateLineTitle(string indexCode)
        {
            // ShadowColor has an alpha of 32 out of 255, so the title shadow is a faint black,
            // offset by 3 pixels.
            Title result = new Title()
            {
                Text = indexCode,
                ShadowColor = Color.FromArgb(32, 0, 0, 0),
                Font = new Font("Trebuchet MS", 14.0F, FontStyle.Bold),
                ShadowOffset = 3,
                ForeColor = Color.FromArgb(26, 59, 105)
            };
            return result;
        }

        public Series CreateLineSeries(IList<IndexChartModels> results, SeriesChartType chartType)
        {
            Series result = new Series()
            {
                Name = "Result Chart",
                IsValueShownAsLabel = true,
                Color = Color.FromArgb(8, 8, 138),
                ChartType = chartType,
                BorderWidth = 2,
                LabelForeColor = Color.FromArgb(8, 8, 138)
            };

            // One data point is added per row, in the order the DAO returns them; no X value is
            // set on any point.
            foreach (IndexChartModels index in results)
            {
                // indexField is a string parsed with double.Parse, so a non-numeric or null value
                // throws and the whole image request fails.
                DataPoint point = new DataPoint() { YValues = new double[] { double.Parse(index.indexField) } };
                // Both limits are inclusive: with a minimum of 10 and a maximum of 90, the values
                // 10 and 95 turn red while 50 keeps the series colour.
                if (double.Parse(index.indexField) <= double.Parse(Resource.IndexMinThreshold) || double.Parse(index.indexField) >= double.Parse(Resource.IndexMaxThreshold))
                {
                    point.Color = Color.Red;
                    point.LabelForeColor = Color.Red;
                }
                result.Points.Add(point);
            }
            // Must equal the Name given in CreateLineChartArea.
            result.ChartArea = "Result Chart";
            return result;
        }

        public ChartArea CreateLineChartArea()
        {
            ChartArea result = new ChartArea()
            {
                Name = "Result Chart",
                BackColor = Color.Transparent
            };
            // Auto-fit is off so the label fonts stay at the 8-point size set below instead of
            // being resized to fit.
            result.AxisX.IsLabelAutoFit = false;
            result.AxisY.IsLabelAutoFit = false;
            result.AxisX.LabelStyle.Font = new Font("Verdana,Arial,Helvetica,sans-serif", 8F, FontStyle.Regular);
            result.AxisY.LabelStyle.Font = new Font("Verdana,Arial,Helvetica,sans-serif", 8F, FontStyle.Regular);
            // An alpha of 64 makes the axis and grid lines a translucent grey.
            result.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            result.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            result.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            result.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            // Set AxisX interval
            result.AxisX.Interval = 1;

            return result;
        }

               
        public FileResult CreateColumnChart(string indexCode)
        {
            indexCode = StringUtils.base64Decode(indexCode);
            SeriesChartType chartType = SeriesChartType.Column;
            IdxIndexDAO idxIndexDAO = new IdxIndexDAO(mapper);
            IList<IndexChartModels> results = idxIndexDAO.GetIndexListChart(indexCode);

            Chart chart = new Chart();
            // 900×300 pixels, smaller than the line chart and with a different blue.
            chart.Width = 900;
            chart.Height = 300;
            chart.BackColor = Color.FromArgb(128, 192, 219);
            chart.BorderlineDashStyle = ChartDashStyle.Solid;
            chart.BackSecondaryColor = Color.White;
            chart.BackGradientStyle = GradientStyle.TopBottom;
            chart.BorderlineWidth = 1;
            chart.Palette = ChartColorPalette.BrightPastel;
            chart.BorderlineColor = Color.FromArgb(26, 59, 105);
            chart.RenderType = RenderType.BinaryStreaming;
            chart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chart.AntiAliasing = AntiAliasingStyles.All;
            chart.TextAntiAliasingQuality = TextAntiAliasingQuality.Normal;

            chart.Titles.Add(CreateColumnTitle(indexCode));
            chart.Series.Add(CreateColumnSeries(results, chartType));
            chart.ChartAreas.Add(CreateColumnChartArea());

            MemoryStream imageStream = new MemoryStream();
            chart.SaveImage(imageStream);
            return File(imageStream.ToArray(), "image/png");
        }

        public Title CreateColumnTitle(string indexCode)
        {
            Title result = new Title()
            {
                Text = indexCode,
                ShadowColor = Color.FromArgb(32, 0, 0, 0),
                Font = new Font("Trebuchet MS", 14.0F, FontStyle.Bold),
                ShadowOffset = 3,
                ForeColor = Color.FromArgb(26, 59, 105)
            };
            return result;
        }

        public Series CreateColumnSeries(IList<IndexChartModels> results, SeriesChartType chartType)
        {
            // Labels are hidden here, unlike in the line series, so only colour marks out-of-range
            // columns.
            Series result = new Series()
            {
                Name = "Result Chart",
                IsValueShownAsLabel = false,
                Color = Color.FromArgb(8, 8, 138),
                BackGradientStyle = GradientStyle.VerticalCenter,
                ChartType = chartType,
                BorderWidth = 0,
                LabelForeColor = Color.FromArgb(8, 8, 138)
            };
            // PointWidth is a custom property giving each column's width as a fraction of the
            // space per point: 0.6 leaves 40% as a gap.
            result["PointWidth"] = "0.6";

            foreach (IndexChartModels index in results)
            {
                DataPoint point = new DataPoint() { YValues = new double[] { double.Parse(index.indexField) } };
                // Same inclusive threshold test as in the line series.
                if (double.Parse(index.indexField) <= double.Parse(Resource.IndexMinThreshold) || double.Parse(index.indexField) >= double.Parse(Resource.IndexMaxThreshold))
                {
                   point.Color = Color.Red;
                   point.LabelForeColor = Color.Red;
                }
                result.Points.Add(point);
            }
            result.ChartArea = "Result Chart";
            return result;
        }

        public ChartArea CreateColumnChartArea()
        {
            ChartArea result = new ChartArea()
            {
                Name = "Result Chart",
                BackColor = Color.Transparent
            };
            result.AxisX.IsLabelAutoFit = false;
            result.AxisY.IsLabelAutoFit = false;
            result.AxisX.LabelStyle.Font = new Font("Verdana,Arial,Helvetica,sans-serif", 8F, FontStyle.Regular);
            result.AxisY.LabelStyle.Font = new Font("Verdana,Arial,Helvetica,sans-serif", 8F, FontStyle.Regular);
            result.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            result.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            result.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            result.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            // Set AxisX interval
            result.AxisX.Interval = 1;
            // X-axis labels are turned off, while the interval of 1 still spaces grid lines one
            // per point.
            result.AxisX.LabelStyle.Enabled = false;

            // Position values are percentages of the chart: on 900×300 the area is 810 pixels wide
            // and 240 high, starting 18 pixels from the left and 30 from the top.
            result.Position.Height = 80F;
            result.Position.Width = 90F;
            result.Position.X = 2F;
            result.Position.Y = 10F;

            return result;
        }
    }
}
