// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.SharedDataTypes
{
    /// <summary>What the ion source reports of its disruptions of one type: the last one and how many there were.</summary>
    [Serializable]
    public class FibSourceDisruptionData
    {
        public FibSourceDisruptionType DisruptionType { get; set; }

        public string TimeStampOfLastEvent { get; set; }

        public int TimeSinceLastEvent { get; set; }

        public int Count { get; set; }
    }
}
