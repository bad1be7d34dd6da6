/*
 * Message slots that DAO methods fill for the view: infoMessage on success and errorMessage on
 * failure.
 */
namespace ElnoFen.Models
{
    public class BaseModels
    {
        public string infoMessage { get; set; }
        public string errorMessage { get; set; }
    }
}
