/*
 * Declares a parameterless delegate type for the ExposureFinished event, hidden from COM.
 */
namespace Iom4AcquisitionRCW
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IExposureFinishedEvents_ExposureFinishedEventHandler();
}
