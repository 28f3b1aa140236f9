using Rendario.Applications.NanoMineral.ProcessingTypes;

namespace NanoMineralModel.Classification.Pyramids.RawAccess
{
    /// <summary>
    /// Opens the stored values of a pyramid for reading.
    /// </summary>
    public interface IRawPyramidAccessFactory
    {
        IRawPyramidAccess Create(IPyramidInfo pyramidInfo);
    }
}
