// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>The position of a multi-gas injection needle along its three axes.</summary>
    [Serializable]
    public class MultiGisNeedleCoordinates
    {
        public MultiGisNeedleCoordinates(Length x, Length y, Length z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public Length X { get; private set; }

        public Length Y { get; private set; }

        public Length Z { get; private set; }

        public override string ToString()
        {
            return string.Format("X: {0}, Y: {1}, Z: {2}", this.X, this.Y, this.Z);
        }
    }
}
