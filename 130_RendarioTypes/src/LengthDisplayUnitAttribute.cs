/*
 * Attribute that passes typeof(LinearUnit) and the given unit name or abbreviation to
 * DisplayUnitAttribute.
 */
using Common.Utility;

namespace Rendario.Types
{
    public class LengthDisplayUnitAttribute : DisplayUnitAttribute
    {
        public LengthDisplayUnitAttribute(string unitNameOrAbbreviation): base(typeof(LinearUnit), unitNameOrAbbreviation)
        {
            //do nothing
        }
    }
}
