namespace MLWS.Models
{
    /// <summary>
    /// Configuration of one device.
    /// </summary>
    public class DeviceConfiguration
    {
        public string DeviceName { get; set; }
    }
}
