namespace MLWS.Models
{
    /// <summary>
    /// Configuration of a trained device, as the server returns it.
    /// </summary>
    public class TrainedDeviceConfiguration
    {
    }
}
