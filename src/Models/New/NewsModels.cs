/*
 * Edit model for one news item. The title, content and type are required, and a missing one shows
 * the MsgRequired text from Resource, while the intro and image are optional. The image can arrive
 * as an uploaded file in newsImageFile and is also held as bytes, a file name and a content
 * string. The newsTypeModelsList field carries the type choices for the form.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using ElnoFen.Controllers.Filters;
using ElnoFen.Models.Mst;

namespace ElnoFen.Models.New
{
    public class NewsModels : BaseModels
    {
        public string newsCode { get; set; }

        [Required(ErrorMessageResourceType = typeof(Resource), ErrorMessageResourceName = "MsgRequired")]
        [LocalizedDisplayName("NewsTitle", typeof(Resource))]
        public string newsTitle { get; set; }

        [LocalizedDisplayName("NewsIntro", typeof(Resource))]
        public string newsIntro { get; set; }

        [Required(ErrorMessageResourceType = typeof(Resource), ErrorMessageResourceName = "MsgRequired")]
        [LocalizedDisplayName("NewsContent", typeof(Resource))]
        public string newsContent { get; set; }

        [Required(ErrorMessageResourceType = typeof(Resource), ErrorMessageResourceName = "MsgRequired")]
        [LocalizedDisplayName("NewsType", typeof(Resource))]
        public string newsTypeCode { get; set; }

        public string newsType { get; set; }
        public string newsStatus { get; set; }
        public byte[] newsImage { get; set; }
        public string newsImageName { get; set; }
        public string newsImageContent { get; set; }

        [LocalizedDisplayName("NewsImage", typeof(Resource))]
        public HttpPostedFileBase newsImageFile { get; set; }

        public string postedBy { get; set; }
        public string createdBy { get; set; }
        public string updatedBy { get; set; }
        public IList<MstNewsTypeModels> newsTypeModelsList { get; set; }
    }
}
