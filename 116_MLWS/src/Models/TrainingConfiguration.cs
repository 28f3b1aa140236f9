namespace MLWS.Models
{
    /// <summary>
    /// Training configuration of a device, as the server returns it.
    /// </summary>
    public class TrainingConfiguration
    {
    }
}
