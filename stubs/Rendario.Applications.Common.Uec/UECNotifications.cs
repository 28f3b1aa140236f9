// Stands in for the error-notification library's (UEC) notifications: the error center of the
// microscope software isn't here, so a posted notification goes to the trace listeners as an error.
using System;
using System.Diagnostics;

namespace Rendario.Applications.Common.Uec
{
    public class UECNotifications : IUECNotifications
    {
        public void PostNotification(Enum devInstance, Enum devErrorCode, string description)
        {
            Trace.TraceError("{0} {1}: {2}", devInstance, devErrorCode, description);
        }
    }
}
