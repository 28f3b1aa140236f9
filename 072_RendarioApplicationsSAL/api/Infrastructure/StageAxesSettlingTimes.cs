// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>The settling time tables of the stage axes that have one.</summary>
    [Serializable]
    public class StageAxesSettlingTimes : ICloneable
    {
        public StageAxesSettlingTimes()
        {
            this.Axes = new List<StageAxisSettlingTimes>();
        }

        [XmlElement("Axis")]
        public List<StageAxisSettlingTimes> Axes { get; set; }

        /// <summary>Returns the table of the axis, or null where it has none.</summary>
        public StageAxisSettlingTimes GetStageAxisSettlingTimes(StageAxisMask axis)
        {
            return this.Axes?.FirstOrDefault(a => a.Axis == axis);
        }

        public object Clone()
        {
            return new StageAxesSettlingTimes { Axes = this.Axes?.Select(a => (StageAxisSettlingTimes)a.Clone()).ToList() };
        }
    }
}
