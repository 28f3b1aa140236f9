/*
 * Holds the server's answer to training, listing and data requests as one flat type, with each
 * kind of result in its own property. Images travel in it as base64 strings.
 */
using System.Collections.Generic;
using System.Drawing;
using MLWS.Interfaces;
using Newtonsoft.Json;

namespace MLWS.Models
{
    /// <summary>
    /// The server's answer to training and listing requests; Success is 1 when the request succeeded.
    /// </summary>
    public class Data : IImageData, IError
    {
        public int Success { get; set; }
        /// <summary>
        /// An int flag like Success, not a bool.
        /// </summary>
        public int IsTrainingDone { get; set; }
        public IList<double> TrainingProgressList { get; set; }
        public IList<string> TrainingStatusMessages { get; set; }
        public IList<string> SourceData { get; set; }
        public IList<string> UploadedData { get; set; }
        public IList<string> UpdatedData { get; set; }
        public IList<string> DeletedData { get; set; }
        public IList<string> Images { get; set; }
        public IList<MetaDataItem> MetaDataList { get; set; }
        public IList<EvalDnnItem> EvalDnn { get; set; }
        public IList<DeviceConfiguration> DeviceConfigurationList { get; set; }
        public IList<string> Logs { get; set; }
        public string ImageBase64 { get; set; }
        public string UserTag { get; set; }
        public string SegmentationImageBase64 { get; set; }
        public string KeyPointImageBase64 { get; set; }
        /// <summary>
        /// Newtonsoft skips this property both when writing and when reading JSON, so
        /// deserialization leaves it null. The image arrives only as SegmentationImageBase64.
        /// </summary>
        [JsonIgnore]
        public Image SegmentationImage { get; set; }
        /// <summary>
        /// Skipped the same way; KeyPointImageBase64 carries this image.
        /// </summary>
        [JsonIgnore]
        public Image KeyPointImage { get; set; }
    }
}
