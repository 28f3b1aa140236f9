/*
 * An aperture mechanism that is enabled or disabled, inserted or retracted, lists its apertures
 * and selects one, and steps through phase plate preset positions. Its State pairs with
 * ApertureMechanismStateChanged, whose arguments carry the mechanism id and the state, while
 * SelectedApertureChanged passes plain EventArgs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IApertureMechanism
    {
        event EventHandler<ApertureMechanismStateChangedEventArgs> ApertureMechanismStateChanged;
        event EventHandler SelectedApertureChanged;
        ApertureMechanismId Id { get; }
        string Name { get; }
        ApertureMechanismType Type { get; }
        void Enable();
        void Disable();
        bool IsBlocked { get; }
        bool IsRetractable { get; }
        void Insert();
        void Retract();
        Vector StripPosition { get; }
        IList<IAperture> Apertures { get; }
        void SelectAperture(IAperture aperture);
        int CurrentPhasePlatePresetPosition { get; }
        void SelectNextPhasePlatePresetPosition();
        ApertureMechanismState State { get; }
        IAperture SelectedAperture { get; }
    }
}
