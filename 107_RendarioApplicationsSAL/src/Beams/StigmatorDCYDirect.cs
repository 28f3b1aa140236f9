/*
 * Exposes a Length-typed float control item as IStigmatorDCYDirect and takes all of its behaviour
 * from the base class.
 */
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Windows;

namespace Rendario.Applications.SAL.Beams
{
    public class StigmatorDCYDirect : ObjectModelControlItemFloat<Length>, IStigmatorDCYDirect
	{
        /// <summary>
        /// Only hands the session and object name to the base constructor and adds no state of its
        /// own.
        /// </summary>
        public StigmatorDCYDirect(ISessionInformation sessionInfo, string objectName):base(sessionInfo, objectName)
        {
            // do nothing
        }
	}
}
