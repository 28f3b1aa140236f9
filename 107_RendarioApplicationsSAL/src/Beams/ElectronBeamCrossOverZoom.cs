/*
 * Float control item for the electron beam crossover zoom; it uses the non-generic base, so the
 * value carries no quantity type.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class ElectronBeamCrossOverZoom : ObjectModelControlItemFloat, IElectronBeamCrossOverZoom
	{
		public ElectronBeamCrossOverZoom(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
