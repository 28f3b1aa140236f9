namespace MLWS.Models
{
    /// <summary>
    /// The server's AZA configuration, as it returns it.
    /// </summary>
    public class AZAConfiguration
    {
    }
}
