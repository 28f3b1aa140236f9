namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    /// <summary>
    /// What a tile image holds: mineral or element layers (Phase), the grey texture layer, or the
    /// BSE reference that range filters test.
    /// </summary>
    public enum ImageRenderType
    {
        None = 0,
        Phase = 1,
        Texture = 2,
        Reference = 3
    }
}
