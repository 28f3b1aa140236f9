namespace ToolReadiness.Shared.Models
{
    /// <summary>
    /// Settings of the server's connection to the platform, sent as given.
    /// </summary>
    public class ConnectionSettings
    {
    }
}
