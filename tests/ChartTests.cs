/*
 * Calls ChartController's series builders directly, without the web site, to check how point
 * colours follow the thresholds read from Resource.
 */
using System.Drawing;
using System.Linq;
using System.Web.UI.DataVisualization.Charting;
using ElnoFen;
using ElnoFen.Controllers;
using ElnoFen.Models.Chart;
using Xunit;

namespace ElnoFen.Tests
{
    public class ChartTests
    {
        [Fact]
        public void SeriesMarksValuesAtOrBeyondAThresholdRed()
        {
            double min = double.Parse(Resource.IndexMinThreshold), max = double.Parse(Resource.IndexMaxThreshold);
            var values = new[] { min - 1, min, min + 1, max - 1, max, max + 1 }
                .Select(v => new IndexChartModels { indexField = v.ToString() }).ToList();
            // Red is expected at min and max and beyond them, so min-1, min, max and max+1 are
            // red, while min+1 and max-1 keep Color.Empty.
            Color[] expected = { Color.Red, Color.Red, Color.Empty, Color.Empty, Color.Red, Color.Red };
            ChartController controller = new ChartController();

            Assert.Equal(expected, controller.CreateLineSeries(values, SeriesChartType.Line).Points.Select(p => p.Color));
            Assert.Equal(expected, controller.CreateColumnSeries(values, SeriesChartType.Column).Points.Select(p => p.Color));
        }
    }
}
