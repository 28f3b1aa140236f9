// Added: a failure of the DMP acquisition run while a tilt series registers or offloads its files, written from its
// callers, which keep it in the offloading data and go on.
using System;

namespace Applications.Tomography.BusinessLogic.DMP
{
    public class DMPAcquisitionRunException : Exception
    {
        public DMPAcquisitionRunException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
