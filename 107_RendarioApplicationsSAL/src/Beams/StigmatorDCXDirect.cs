/*
 * Exposes a Length-typed float control item as IStigmatorDCXDirect and takes all of its behaviour
 * from the base class.
 */
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Windows;

namespace Rendario.Applications.SAL.Beams
{
    public class StigmatorDCXDirect : ObjectModelControlItemFloat<Length>, IStigmatorDCXDirect
	{
        /// <summary>
        /// Only hands the session and object name to the base constructor and adds no state of its
        /// own.
        /// </summary>
        public StigmatorDCXDirect(ISessionInformation sessionInfo, string objectName):base(sessionInfo, objectName)
        {
            // do nothing
        }
	}
}
