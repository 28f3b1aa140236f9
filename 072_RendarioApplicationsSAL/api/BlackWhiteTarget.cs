// Black and white targets of the microscope access layer that no part holds: the levels an automatic contrast and brightness run aims at.
namespace Rendario.Applications.SAL
{
    public class BlackWhiteTarget
    {
        public double BlackTarget { get; set; }

        public double WhiteTarget { get; set; }
    }
}
