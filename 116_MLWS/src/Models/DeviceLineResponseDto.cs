namespace MLWS.Models
{
    /// <summary>
    /// The server's device-line answer, as it returns it.
    /// </summary>
    public class DeviceLineResponseDto
    {
    }
}
