/*
 * Names camera mounting positions; several extra names alias existing members, so differing
 * spellings resolve to the same underlying value.
 */
namespace Rendario.SharedObjects
{
    public enum CameraLocation
    {
        WideAngle,
        AboveMainScreen,
        BottomMounted,
        EnergyFilterExtraPort,
        EnergyFilter,
        ScreenCamera,
        Standard,
        Endoscopic,
        /// <summary>
        /// An alias adds no new value, so Enum.Parse on either spelling yields members that compare
        /// equal.
        /// </summary>
        BelowEnergyFilter = EnergyFilter,
        BelowViewingScreen = BottomMounted,

        // Spellings that the grid atlas service's settings conversions use.
        Wideangle = WideAngle,
        WideangleCamera = WideAngle,
        Abovemainscreen = AboveMainScreen,
        AbovemainscreenCamera = AboveMainScreen,
        Bottommounted = BottomMounted,
        BottommountedCamera = BottomMounted,
        EnergyfilterCamera = EnergyFilter,
        EnergyfilterextraportCamera = EnergyFilterExtraPort,
    }
}
