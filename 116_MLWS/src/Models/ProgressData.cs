using System.Collections.Generic;

namespace MLWS.Models
{
    /// <summary>
    /// Progress of a training.
    /// </summary>
    public class ProgressData
    {
        public IList<double> ProgressList { get; set; }
        public IList<string> StatusMessages { get; set; }
    }
}
