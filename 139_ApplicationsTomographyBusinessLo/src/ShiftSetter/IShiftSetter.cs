using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Drawing;

namespace Applications.Tomography.BusinessLogic.ShiftSetter
{
    /// <summary>
    /// Moves the reference position by a shift given in the coordinate system it names.
    /// </summary>
    public interface IShiftSetter
    {
        CoordinateSystem ShiftWith { get; }

        void AddReferenceShift(PointD shift);
    }
}
