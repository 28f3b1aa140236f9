/*
 * Applies a reference shift through the low-dose server in STEM deflector coordinates: the point
 * is converted to a size and added as a reference image shift.
 */
using System;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Drawing;

namespace Applications.Tomography.BusinessLogic.ShiftSetter
{
    internal sealed class ImageShiftSetter : IShiftSetter
    {
        private readonly ILowDoseServer _lowDoseServer;
        private readonly bool _applyShift;

        public ImageShiftSetter(ILowDoseServer lowDoseServer, bool applyShift)
        {
            _lowDoseServer = lowDoseServer ?? throw new ArgumentNullException(nameof(lowDoseServer));
            _applyShift = applyShift;
        }

        public CoordinateSystem ShiftWith => CoordinateSystem.StemDeflector;

        public void AddReferenceShift(PointD shift)
        {
            _lowDoseServer.AddReferenceImageShift(shift.ToSizeD());
            // Only when built with applyShift true is the accumulated total applied right away;
            // otherwise the shift is just recorded here.
            if (_applyShift)
                _lowDoseServer.ApplyTotalShift();
        }
    }
}
