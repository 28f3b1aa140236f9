/*
 * Attribute that hands typeof(AreaUnit) plus the caller's unit name or abbreviation to
 * DisplayUnitAttribute.
 */
using Common.Utility;

namespace Rendario.Types
{
    public class AreaDisplayUnitAttribute : DisplayUnitAttribute
    {
        public AreaDisplayUnitAttribute(string unitNameOrAbbreviation): base(typeof(AreaUnit), unitNameOrAbbreviation)
        {
            //do nothing
        }
    }
}
