/*
 * Attribute pairing typeof(TimeUnit), not a dwell-specific type, with the given unit name for
 * DisplayUnitAttribute.
 */
using Common.Utility;

namespace Rendario.Types
{
    public class DwellDisplayUnitAttribute : DisplayUnitAttribute
    {
        public DwellDisplayUnitAttribute(string unitNameOrAbbreviation): base(typeof(TimeUnit), unitNameOrAbbreviation)
        {
            //do nothing
        }
    }
}
