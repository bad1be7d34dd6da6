using System.Collections.Generic;
namespace ElnoFen.Models.New
{
    public class NewsLatestModels : BaseModels
    {   
        public NewsModels latestNews { get; set; }
        public IList<NewsModels> nearLatestNews { get; set; } //IList คือ List จาก Model
    }
}
