/*
 * Pairs criteria fields with the inherited message slots, paging numbers, the news rows and the
 * news types to list. The criteria are title, type, content and the inactive and authenticate
 * flags, and their labels are looked up in Resource by key.
 */
using System.Collections.Generic;
using ElnoFen.Controllers.Filters;
using ElnoFen.Models.Mst;

namespace ElnoFen.Models.New
{
    public class NewsListModels : BaseModels
    {
        [LocalizedDisplayName("NewsTitle", typeof(Resource))]
        public string newsTitle { get; set; }

        [LocalizedDisplayName("NewsType", typeof(Resource))]
        public string newsTypeCode { get; set; }

        [LocalizedDisplayName("NewsContent", typeof(Resource))]
        public string newsContent { get; set; }

        [LocalizedDisplayName("Inactive", typeof(Resource))]
        public bool isInactive { get; set; }

        [LocalizedDisplayName("Authenticate", typeof(Resource))]
        public bool isAuthenticate { get; set; }

        public int pageIndex { get; set; }
        public int recordCount { get; set; }
        public IList<NewsModels> newsList { get; set; }
        public IList<MstNewsTypeModels> newsTypeModelsList { get; set; }
    }
}
