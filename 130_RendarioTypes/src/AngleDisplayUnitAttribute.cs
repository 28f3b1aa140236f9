/*
 * Attribute that hands typeof(AngleUnit) plus the caller's unit name or abbreviation to
 * DisplayUnitAttribute.
 */
using Common.Utility;

namespace Rendario.Types
{
    public class AngleDisplayUnitAttribute : DisplayUnitAttribute
    {
        public AngleDisplayUnitAttribute(string unitNameOrAbbreviation): base(typeof(AngleUnit), unitNameOrAbbreviation)
        {
            //do nothing
        }
    }
}
