namespace NanoMineralModel.Classification.Pyramids
{
    /// <summary>
    /// A pyramid of values from 0 to 1, stored as grey levels.
    /// </summary>
    public interface IGrayScalePyramid : IPyramid<double>
    {
    }
}
