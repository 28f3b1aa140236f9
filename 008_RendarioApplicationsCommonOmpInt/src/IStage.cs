/*
 * Declares the main stage: enable and disable, moves by position and axis mask in plain, safe and
 * speed-given forms, jogging per axis mask, position readout and measurement, axis limits, a
 * settable state, an alpha wobbler with an amplitude, and sub-objects for the piezo stage and
 * holder loading. Events report a new position, a new state, and the time a move finished.
 */
using Rendario.Applications.Common.Omp.Interface.Types;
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
    public interface IStage
    {
        event EventHandler<EventArgs<StagePosition>> PositionChanged;
        event EventHandler<EventArgs<StageState>> StateChanged;
        event EventHandler<EventArgs<DateTime>> MoveFinished;
        IPiezoStage PiezoStage { get; }
        double KeepAwayDistance { get; }
        double MeasurementReadoutInterval { get; }
        ISpecimenHolderLoading SpecimenHolderLoading { get; }
        void Enable();
        void Disable();
        /// <summary>
        /// The boolean overload selects relative or absolute motion; the speed overload below has
        /// no such flag.
        /// </summary>
        void Move(StagePosition newPos, bool isRelative, StageAxisMask movementMask);
        void SafeMove(StagePosition newPos, bool isRelative, StageAxisMask movementMask);
        void Move(StagePosition newPos, StageAxisMask movementMask, double speed);
        void StartJogging(StageAxisMask axisToJog, double speed);
        void StopJogging(StageAxisMask axisThatIsJogging);
        StagePosition Position { get; }
        StagePosition MeasurePosition();
        double StageFOV { get; }
        RangeData<double> GetAxesLimits(StageAxisMask axisMask);
        StageState State { get; set; }
        void StartAlphaWobbler(double amplitude);
        void StopAlphaWobbler();
    }
}
