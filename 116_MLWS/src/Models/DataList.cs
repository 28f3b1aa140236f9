using System.Collections.Generic;

namespace MLWS.Models
{
    /// <summary>
    /// All training items of a project.
    /// </summary>
    public class DataList
    {
        public IList<DataItem> ImageList { get; set; }
    }
}
