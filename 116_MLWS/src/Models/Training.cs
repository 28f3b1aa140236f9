/*
 * Holds the training items to send, each with its files and encodings, and the parameters for
 * applying the model.
 */
using System.Collections.Generic;

namespace MLWS.Models
{
    /// <summary>
    /// A training request.
    /// </summary>
    public class Training
    {
        public List<TrainDataItem> DataSetList { get; set; }
        public ApplyParams DataApplyParams { get; set; }
    }
}
