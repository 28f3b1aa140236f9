/*
 * Float-pair parameter for single-point magnification correction with no quantity type; all value
 * handling is inherited from the pair parameter base.
 */
using System.Windows;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class MagnificationSinglePointCorrection : ObjectModelParameterFloatPair, IMagnificationSinglePointCorrection
	{
		public MagnificationSinglePointCorrection(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
