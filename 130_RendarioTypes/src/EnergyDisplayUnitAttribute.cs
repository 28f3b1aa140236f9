/*
 * Attribute that passes typeof(EnergyUnit) and the given unit name or abbreviation to
 * DisplayUnitAttribute.
 */
using Common.Utility;

namespace Rendario.Types
{
    public class EnergyDisplayUnitAttribute : DisplayUnitAttribute
    {
        public EnergyDisplayUnitAttribute(string unitNameOrAbbreviation): base(typeof(EnergyUnit), unitNameOrAbbreviation)
        {
            //do nothing
        }
    }
}
