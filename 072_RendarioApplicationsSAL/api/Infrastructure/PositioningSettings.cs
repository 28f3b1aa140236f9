// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Configured stage positioning behaviour: retries of a failed move, the wait after each move
    /// (seconds) and the settling times of the stage axes.
    /// </summary>
    [Serializable]
    public class PositioningSettings : ICloneable
    {
        public bool EnableStageRetrys { get; set; }

        public int NumberOfStageRetrys { get; set; }

        public double MotionStabilizeDelayTime { get; set; }

        public StageAxesSettlingTimes StageAxesSettlingTimes { get; set; }

        public object Clone()
        {
            var clone = (PositioningSettings)this.MemberwiseClone();
            clone.StageAxesSettlingTimes = (StageAxesSettlingTimes)this.StageAxesSettlingTimes?.Clone();
            return clone;
        }
    }
}
