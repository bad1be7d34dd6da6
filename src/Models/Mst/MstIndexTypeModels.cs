/*
 * Index type master row with a code, a name, type and display time format strings, and an integer
 * precision.
 */
namespace ElnoFen.Models.Mst
{
    public class MstIndexTypeModels
    {
        public string indexTypeCode { get; set; }
        public string indexTypeName { get; set; }
        public string typeTimeFormat { get; set; }
        public string displayTimeFormat { get; set; }
        public int precisionField { get; set; }
    }
}
