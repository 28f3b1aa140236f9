// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using System.Collections.Generic;
using Rendario.Applications.SAL.Vacuum;
using System.Configuration;
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.RetractableDevices;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by SpecimenExchangeFunctionGroup.</summary>
    public interface ISdbLoadLock
    {
        void Load();
        void Unload();
        void Determine();
        bool IsInstalled { get; }
        string State { get; }
        event System.EventHandler<Rendario.EventArgs<SdbLoadLockState>> Changed;
    }
}
