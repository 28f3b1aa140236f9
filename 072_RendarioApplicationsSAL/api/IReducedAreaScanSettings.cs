// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Windows;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ReducedAreaScanSettingsBase.</summary>
    public interface IReducedAreaScanSettings : IScanSettings
    {
        /// <summary>The reduced area, as fractions of the full frame.</summary>
        Rect ScanArea { get; }
        void SetScanArea(Rect imageRectangleInPercent);
    }
}
