namespace Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering
{
    /// <summary>
    /// How processed results are shown: the texture under the layers, and the layers themselves
    /// in the subclasses.
    /// </summary>
    public class DisplayOptions
    {
        public TextureDisplayOptions TextureDisplayOptions { get; set; } = new TextureDisplayOptions();
    }
}
