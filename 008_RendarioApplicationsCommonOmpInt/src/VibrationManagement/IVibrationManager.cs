/*
 * Controls vibration avoidance in two phases, prepare and avoid, each begun by a Start method and
 * awaited by a Wait method with or without a timeout; AllowVibration is the counterpart call. The
 * state, the avoided flag and the automatic-avoid setting each have a getter and a change event,
 * and Dispose is declared on the interface itself.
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

namespace Rendario.Applications.Common.Omp.Interface.VibrationManagement
{
    public interface IVibrationManager
    {
        event EventHandler<EventArgs<VibrationState>> StateChanged;
        event EventHandler<EventArgs<bool>> VibrationAvoidedChanged;
        event EventHandler<EventArgs<bool>> AutomaticAvoidVibrationEnabledChanged;
        bool IsAvailable { get; }
        void StartPrepareToAvoidVibration();
        void WaitForPrepareToAvoidVibration();
        void WaitForPrepareToAvoidVibration(TimeSpan timeout);
        void StartAvoidVibration();
        void WaitForAvoidVibration();
        void WaitForAvoidVibration(TimeSpan timeout);
        void AllowVibration();
        bool IsVibrationAvoided();
        VibrationState GetState();
        bool IsAutomaticAvoidVibrationEnabled();
        void SetAutomaticAvoidVibrationEnabled(bool isEnabled);
        void Dispose();
    }
}
