// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Windows;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamSpotModeSettings.</summary>
    public interface IBeamSpotModeSettings
    {
        event System.EventHandler<Rendario.EventArgs<PointDouble>> CorrectedPositionChanged;
    }
}
