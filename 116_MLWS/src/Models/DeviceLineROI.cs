namespace MLWS.Models
{
    /// <summary>
    /// Region of interest of a device line, sent as given.
    /// </summary>
    public class DeviceLineROI
    {
    }
}
