// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Drawing;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>One source of the instrument's image mix: the colours its black and white map to, whether it is inverted, and its weight.</summary>
    public class MixSource
    {
        public Color Black { get; set; }

        public Color White { get; set; }

        public bool Inversion { get; set; }

        public double Ratio { get; set; }
    }
}
