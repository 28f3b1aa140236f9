/*
 * Applies a reference shift in stage coordinates by moving the stage relative to its current
 * position, using the one move task it was given.
 */
using System;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Drawing;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.ShiftSetter
{
    internal sealed class StageShiftSetter : IShiftSetter
    {
        private readonly IMoveStageTask _moveStageTask;

        public StageShiftSetter(IMoveStageTask moveStageTask)
        {
            _moveStageTask = moveStageTask ?? throw new ArgumentNullException(nameof(moveStageTask));
        }

        public CoordinateSystem ShiftWith => CoordinateSystem.Stage;

        public void AddReferenceShift(PointD shift)
        {
            _moveStageTask.DoMoveRelative = true;
            // The stage moves opposite to the shift: a shift of (2, -3) gives a relative move of
            // (-2, 3, 0), and the mask then limits it to X and Y.
            _moveStageTask.TargetStagePosition = new StagePosition(-shift.X, -shift.Y, 0);
            _moveStageTask.MovementMask = StageAxisMask.X | StageAxisMask.Y;
            _moveStageTask.Execute();
        }
    }
}
