/*
 * Wraps an IOM4 acquisition output behind ICapAcquisitionOutput. The constructor passes the server
 * object through ThrowWhenNull and keeps it, and Output reads the server's value on each access.
 */
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;

namespace JalsaFen.VallaRex.IOM4.CameraCapabilities
{
    public class CapAcquisitionOutput : ICapAcquisitionOutput
    {
        public CapAcquisitionOutput(IAcquisitionOutput iomAcquisitionOutput)
        {
            IOMAcquisitionOutput = iomAcquisitionOutput.ThrowWhenNull(nameof(iomAcquisitionOutput));
        }

        protected IAcquisitionOutput IOMAcquisitionOutput { get; }

        public object Output => IOMAcquisitionOutput.Output;
    }
}
