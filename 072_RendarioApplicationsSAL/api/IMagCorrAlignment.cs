// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by MagCorrAlignment.</summary>
    public interface IMagCorrAlignment
    {
        bool IsAvailable { get; }
        IMagCorr MagCorrFX { get; }
        IMagCorr MagCorrFY { get; }
        IMagCorr MagCorrLX { get; }
        IMagCorr MagCorrLY { get; }
        IMagCorrAddRecord MagCorrAddRecord { get; }
        IMagCorrSave MagCorrSave { get; }
    }
}
