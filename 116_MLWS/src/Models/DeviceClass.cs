using System.Collections.Generic;

namespace MLWS.Models
{
    /// <summary>
    /// A device class and its models.
    /// </summary>
    public class DeviceClass
    {
        public IList<Model> Models { get; set; }
    }
}
