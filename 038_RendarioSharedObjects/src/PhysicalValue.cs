using System;
using System.Runtime.Serialization;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// A value with its unit.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct PhysicalValue
    {
        public PhysicalValue(double value, Unit unit)
        {
            Value = value;
            Unit = unit;
        }

        [DataMember]
        public double Value { get; private set; }

        [DataMember]
        public Unit Unit { get; private set; }

        /// <summary>
        /// The number of the value, in its own unit.
        /// </summary>
        public static implicit operator double(PhysicalValue value)
        {
            return value.Value;
        }
    }
}
