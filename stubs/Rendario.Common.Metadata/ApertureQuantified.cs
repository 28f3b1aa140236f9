// Stand-in for ApertureQuantified of the outside Rendario.Common.Metadata library: one aperture of the column.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class ApertureQuantified
    {
        private ApertureQuantified()
        {
        }

        public ApertureQuantified(int index, string name, Length diameter, string type)
        {
            Index = index;
            Name = name;
            Diameter = diameter;
            Type = type;
        }

        public int Index { get; set; }

        public string Name { get; set; }

        public Length Diameter { get; set; }

        public string Type { get; set; }
    }
}
