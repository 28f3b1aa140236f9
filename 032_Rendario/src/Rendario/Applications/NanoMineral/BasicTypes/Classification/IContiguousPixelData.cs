namespace Rendario.Applications.NanoMineral.BasicTypes.Classification
{
    /// <summary>
    /// Pixel data held row by row; this[x, y] reads one pixel.
    /// </summary>
    public interface IContiguousPixelData<T>
    {
        T this[int x, int y] { get; }
        int ScanlineStride { get; }
        int TopLeftPixelOffset { get; }
        int Width { get; }
        int Height { get; }
    }
}
