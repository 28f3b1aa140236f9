using System.Drawing;

namespace MLWS.Models
{
    /// <summary>
    /// One training item with its decoded images.
    /// </summary>
    public class DataItem
    {
        public Image Image { get; set; }
        public Image SegmentationImage { get; set; }
        public Image KeyPointImage { get; set; }
        public string UserTag { get; set; }
    }
}
