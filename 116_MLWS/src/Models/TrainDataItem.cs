namespace MLWS.Models
{
    /// <summary>
    /// One training item: its three image files, and their base64 TIFF encodings once uploaded.
    /// </summary>
    public class TrainDataItem
    {
        public string ImageFileName { get; set; }
        public string SegmentationFileName { get; set; }
        public string KeypointFileName { get; set; }
        public string Image { get; set; }
        public string Segmentation { get; set; }
        public string Keypoint { get; set; }
    }
}
