// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>The beam's UBS correction table: the corrections per axis and their periods, as the instrument holds them.</summary>
    [Serializable]
    public class DCSCorrectionTable
    {
        public DCSCorrectionTable(double[] xCorrections, double[] yCorrections, double[] xCorrectionPeriods, double[] yCorrectionPeriods)
        {
            this.XCorrections = xCorrections;
            this.YCorrections = yCorrections;
            this.XCorrectionPeriods = xCorrectionPeriods;
            this.YCorrectionPeriods = yCorrectionPeriods;
        }

        public double[] XCorrections { get; private set; }

        public double[] YCorrections { get; private set; }

        public double[] XCorrectionPeriods { get; private set; }

        public double[] YCorrectionPeriods { get; private set; }
    }
}
