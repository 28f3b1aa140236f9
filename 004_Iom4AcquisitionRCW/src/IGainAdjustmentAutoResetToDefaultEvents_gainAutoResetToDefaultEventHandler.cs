/*
 * Declares a parameterless delegate for the gainAutoResetToDefault event, hidden from COM.
 */
namespace Iom4AcquisitionRCW
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IGainAdjustmentAutoResetToDefaultEvents_gainAutoResetToDefaultEventHandler();
}
