// Class of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>The absolute drift (relative units) measured at a time offset of the milling run.</summary>
    public class DcmDriftCoefficientParameters
    {
        public DcmDriftCoefficientParameters(double absoluteDriftX, double absoluteDriftY, double timeOffset)
        {
            this.AbsoluteDriftX = absoluteDriftX;
            this.AbsoluteDriftY = absoluteDriftY;
            this.TimeOffset = timeOffset;
        }

        public double AbsoluteDriftX { get; private set; }

        public double AbsoluteDriftY { get; private set; }

        public double TimeOffset { get; private set; }
    }
}
