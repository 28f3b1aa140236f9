// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by NavigationBase.</summary>
    public interface INavigation
    {
        bool IsAvailable { get; }
    }
}
