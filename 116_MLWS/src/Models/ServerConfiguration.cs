namespace MLWS.Models
{
    /// <summary>
    /// The server's configuration, as it returns it.
    /// </summary>
    public class ServerConfiguration
    {
    }
}
