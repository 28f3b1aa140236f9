/*
 * Passes the session information and object-model name straight to RetractableDevice and adds no
 * behaviour of its own.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    internal class CompustageRetractableDevice : RetractableDevice
    {
        public CompustageRetractableDevice(SessionInformation sessionInformation, string objectModelObjectName) : base(sessionInformation, objectModelObjectName)
        { }
    }
}
