/*
 * Attribute that passes typeof(AmpereUnit) and the given unit name or abbreviation to
 * DisplayUnitAttribute.
 */
using Common.Utility;

namespace Rendario.Types
{
    public class AmpereDisplayUnitAttribute : DisplayUnitAttribute
    {
        public AmpereDisplayUnitAttribute(string unitNameOrAbbreviation): base(typeof(AmpereUnit), unitNameOrAbbreviation)
        {
            //do nothing
        }
    }
}
