namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// The image exporter that the screens with an image take; no screen calls a member of it yet.
    /// </summary>
    public class ImageExporter : IImageExporter
    {
    }
}
