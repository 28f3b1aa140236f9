// Stands in for the error-notification library's (UEC) notification interface: posts a developer
// error, identified by the instance that raised it and its error code, with a description.
using System;

namespace Rendario.Applications.Common.Uec
{
    public interface IUECNotifications
    {
        void PostNotification(Enum devInstance, Enum devErrorCode, string description);
    }
}
