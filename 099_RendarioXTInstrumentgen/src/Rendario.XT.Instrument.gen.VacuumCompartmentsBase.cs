/*
 * Declares the vacuum compartments base as a COM interface with no events, whose new creates a
 * VacuumCompartmentsBaseClass. It also defines a color enum for vacuum devices and an event code
 * used when a device's color changes.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, CoClass(typeof(VacuumCompartmentsBaseClass)), Guid("6d34c7f8-d116-4ab6-b02b-7519be1b437a")]
    public interface VacuumCompartmentsBase : IVacuumCompartmentsBase
    {
    }
    /// <summary>
    /// The explicit values keep each color's number fixed, so reordering members does not change
    /// them.
    /// </summary>
    public enum VacuumDeviceColor
    {
        /// <summary>
        /// -1 marks an unknown color, separate from 0, which means no color.
        /// </summary>
        VacuumDeviceColor_Unknown = -1,
        VacuumDeviceColor_None = 0,
        VacuumDeviceColor_Green = 1,
        VacuumDeviceColor_LimeGreen = 2,
        VacuumDeviceColor_Lime = 3,
        VacuumDeviceColor_Olive = 4,
        VacuumDeviceColor_CornflowerBlue = 5,
        VacuumDeviceColor_DodgerBlue = 6,
        VacuumDeviceColor_LightBlue = 7,
        VacuumDeviceColor_DarkGray = 8,
        VacuumDeviceColor_Red = 9,
        VacuumDeviceColor_IndianRed = 10,
        VacuumDeviceColor_DarkRed = 11,
        VacuumDeviceColor_Pink = 12,
        VacuumDeviceColor_Orange = 13,
        VacuumDeviceColor_SaddleBrown = 14,
        VacuumDeviceColor_Yellow = 15
    }
    public enum VacuumDeviceEvents
    {
        /// <summary>
        /// Set to 100 explicitly rather than starting from the default of 0.
        /// </summary>
        evVacuumDevice_ColorChanged = 100
    }
}
