// Class of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>Polynomial drift prediction per axis: drift(t) = X0 + X1·t + X2·t² + X3·t³ (and the same for Y).</summary>
    public class DcmDriftCoefficientsData
    {
        public double X0 { get; set; }

        public double X1 { get; set; }

        public double X2 { get; set; }

        public double X3 { get; set; }

        public double Y0 { get; set; }

        public double Y1 { get; set; }

        public double Y2 { get; set; }

        public double Y3 { get; set; }
    }
}
