// Stands in for IDBIonBeamPositioning of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IDBIonBeamPositioning
    {
        void CoupleZToFWD();

        void HeightMapInvalidate();

        void RotateCompucentric(double Rotation, bool Relative, enCallType CallType);

        void ConvertCoordinates(enCoordinateSystemType System, ref Position Pos, ref Position Converted);

        void ImageGet(ref ImagePos Position, int Flags);

        void ResetBeamShift(bool bCompensate);
    }
}
