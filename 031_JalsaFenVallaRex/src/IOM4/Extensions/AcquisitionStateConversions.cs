/*
 * Maps the IOM4 acquisition state onto the OMP server task state case by case. NotReady, Idle and
 * Active map to their namesakes; any other value throws ArgumentOutOfRangeException carrying that
 * value.
 */
using System;
using Iom4AcquisitionRCW;
using Rendario.Applications.Common.Omp.Interface.Interface;

namespace JalsaFen.VallaRex.IOM4.Extensions
{
    public static class AcquisitionStateConversions
    {
        public static ServerTaskState ToOmpServerTaskState(this AcquisitionState state)
        {
            switch (state)
            {
            case AcquisitionState.AcquisitionState_NotReady:
                return ServerTaskState.NotReady;
            case AcquisitionState.AcquisitionState_Idle:
                return ServerTaskState.Idle;
            case AcquisitionState.AcquisitionState_Active:
                return ServerTaskState.Active;
            default:
                throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }
    }
}
