namespace MLWS.Models
{
    /// <summary>
    /// The server's version.
    /// </summary>
    public class VersionInformation
    {
        public string Version { get; set; }
    }
}
