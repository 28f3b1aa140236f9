/*
 * Voltage parameter for the beam source extractor, bound to the named object-model entry through
 * the generic float-parameter base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class BeamSourceExtractorVoltage : ObjectModelParameterFloat<Voltage>, IBeamSourceExtractorVoltage
	{
		public BeamSourceExtractorVoltage(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
	}
}
