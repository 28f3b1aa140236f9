/*
 * Exposes the exchange locks through ILoadlockAccess and its loadlock events; calling new on it
 * creates a VacuumExchangeLocksClass.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(ILoadlockAccessEvents), typeof(ILoadlockAccessEvents_EventProvider)), CoClass(typeof(VacuumExchangeLocksClass)), Guid("865bc82f-b1f0-4847-b03c-6eff4dd57285")]
    public interface VacuumExchangeLocks : ILoadlockAccess, ILoadlockAccessEvents_Event
    {
    }
}
