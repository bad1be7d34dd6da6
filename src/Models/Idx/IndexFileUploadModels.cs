/*
 * Holds one posted file for model binding, stored in the private _indexFile field and exposed as
 * indexFile.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace ElnoFen.Models.Idx
{
    public class IndexFileUploadModels : BaseModels
    {
        private HttpPostedFileBase _indexFile;

        public HttpPostedFileBase indexFile
        {
            get { return _indexFile; }
            set { _indexFile = value; }
        }
    }
}
