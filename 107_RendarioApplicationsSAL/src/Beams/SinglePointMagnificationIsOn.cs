/*
 * Boolean control item that switches single-point magnification, with all of its behaviour
 * inherited from the boolean control-item base.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class SinglePointMagnificationIsOn : ObjectModelControlItemBoolean, ISinglePointMagnificationIsOn
	{
		public SinglePointMagnificationIsOn(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
