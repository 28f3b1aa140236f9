/*
 * Voltage control item for stage bias. It is built either with the base class's own defaults or
 * with a caller-given initial target value and limits, which are passed straight through.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class StageBias : ObjectModelControlItemFloat<Voltage>, IStageBias
	{
		public StageBias(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public StageBias(ISessionInformation sessionInfo, string objectName, Voltage initialTargetValue, Limits<Voltage> limits) : base(sessionInfo, objectName, initialTargetValue, limits)
		{
		}
	}
}
