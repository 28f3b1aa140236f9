/*
 * Manipulator functionality states with implicit values 0 to 3; Unknown is 0 and is therefore the
 * default value.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.RetractableDevices
{
    public enum ManipulatorFunctionalityState
    {
        Unknown,
        NotAvailable,
        Available_Uninitialized,
        Available_Ready,
    }
}
