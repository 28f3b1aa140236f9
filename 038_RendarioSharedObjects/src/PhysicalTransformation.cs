using System;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// A transformation from image pixels to physical coordinates, with the unit of the physical side.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct PhysicalTransformation
    {
        public PhysicalTransformation(Matrix matrix, Unit unit)
        {
            Matrix = matrix;
            Unit = unit;
        }

        [DataMember]
        public Matrix Matrix { get; private set; }

        [DataMember]
        public Unit Unit { get; private set; }
    }
}
