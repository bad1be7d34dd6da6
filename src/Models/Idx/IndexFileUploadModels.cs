/*
 * Holds one posted file for model binding, stored in the private bs field and exposed as
 * indexFile.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace ElnoFen.Models.Idx
{
    public class IndexFileUploadModels : BaseModels
    {
        private HttpPostedFileBase bs;

        public HttpPostedFileBase indexFile
        {
            get { return bs; }
            set { bs = value; }
        }
    }
}
