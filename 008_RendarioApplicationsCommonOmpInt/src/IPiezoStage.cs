/*
 * Declares a piezo stage whose motion calls take a StageAxisMask naming the axes involved: enable
 * and disable, reset to a position, start relative, absolute or jog motion, stop the masked axes,
 * and wait on the masked axes with a time-out. It also exposes the position, jog velocity and the
 * position range through out parameters.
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
    public interface IPiezoStage
    {
        void Enable();
        void Disable();
        StagePosition Position { get; }
        StageVelocity JogVelocity { get; }
        void ResetPosition(StageAxisMask resetMask, StagePosition resetPosition, StageVelocity jogVelocity);
        /// <summary>
        /// The Start methods return void, so a caller that needs the move finished follows up with
        /// WaitMoveCompleted on the same mask.
        /// </summary>
        void StartGotoRel(StageAxisMask movementMask, StagePosition targetDisplacement, StageVelocity maxVelocity);
        void StartGotoAbs(StageAxisMask movementMask, StagePosition targetPosition, StageVelocity maxVelocity);
        void StartJog(StageAxisMask movementMask, StageVelocity targetVelocity);
        void Stop(StageAxisMask stopMask);
        void WaitMoveCompleted(StageAxisMask movementMask, double timeOut);
        bool IsEnabled { get; }
        void GetPositionRange(out StagePosition min, out StagePosition max);
    }
}
