// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>
    /// Drift correction coefficients of one scan axis (A0 + A1·t + A2·t² + A3·t³), as the object
    /// model's beam drift correction parameters hold them.
    /// </summary>
    [Serializable]
    public class DcmDriftCorrectionParametersSingleAxis
    {
        public double A0 { get; set; }

        public double A1 { get; set; }

        public double A2 { get; set; }

        public double A3 { get; set; }
    }
}
