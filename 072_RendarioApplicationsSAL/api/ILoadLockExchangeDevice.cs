// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by LoadLockExchangeDevice.</summary>
    public interface ILoadLockExchangeDevice : IIsAvailable
    {
        event System.EventHandler<Rendario.EventArgs<SdbLoadLockState>> LoadLockStateChanged;
    }
}
