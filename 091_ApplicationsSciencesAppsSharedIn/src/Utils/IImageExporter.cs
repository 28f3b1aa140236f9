namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Exports the images that a screen shows. The screens with an image take it at their
    /// construction and hand it to their base view model.
    /// </summary>
    public interface IImageExporter
    {
    }
}
