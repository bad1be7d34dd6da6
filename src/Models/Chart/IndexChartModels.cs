/*
 * Two text keys, an index code and a field name, for a chart request.
 */
namespace ElnoFen.Models.Chart
{
    public class IndexChartModels
    {
        public string indexCode { get; set; }
        public string indexField { get; set; }
    }
}
