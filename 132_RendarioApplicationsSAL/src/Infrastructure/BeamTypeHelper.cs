/*
 * Translates beam types between the instrument enumeration and the metadata enumeration in both
 * directions. The two switches mirror each other, so a value mapped one way maps back to itself:
 * DBT_MIXED becomes Integrated, and Integrated becomes DBT_MIXED.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
	public static class BeamTypeHelper
	{
		public static Rendario.Common.Metadata.BeamType GetSALBeamType(xTInstrument.enDBBeamType beamType)
		{
			switch (beamType) {
				case xTInstrument.enDBBeamType.DBT_ELECTRON:
					return Rendario.Common.Metadata.BeamType.Electron;
				case xTInstrument.enDBBeamType.DBT_ION:
					return Rendario.Common.Metadata.BeamType.Ion;
				case xTInstrument.enDBBeamType.DBT_STEM:
					return Rendario.Common.Metadata.BeamType.Stem;
				case xTInstrument.enDBBeamType.DBT_MIXED:
					return Rendario.Common.Metadata.BeamType.Integrated;
				case xTInstrument.enDBBeamType.DBT_UNKOWN:
					return Rendario.Common.Metadata.BeamType.Unknown;
				// Any enumeration value without a case raises SALException naming that value,
				// rather than being mapped to Unknown.
				default:
					throw new SALException(string.Format("Unsupported beam type '{0}'", beamType.ToString()));
			}
		}

		public static xTInstrument.enDBBeamType GetPlatformBeamType(Rendario.Common.Metadata.BeamType beamType)
		{
			switch (beamType)
			{
				case (Rendario.Common.Metadata.BeamType.Electron):
					return xTInstrument.enDBBeamType.DBT_ELECTRON;
				case (Rendario.Common.Metadata.BeamType.Ion):
					return xTInstrument.enDBBeamType.DBT_ION;
				case (Rendario.Common.Metadata.BeamType.Stem):
					return xTInstrument.enDBBeamType.DBT_STEM;
				case (Rendario.Common.Metadata.BeamType.Integrated):
					return xTInstrument.enDBBeamType.DBT_MIXED;
				case (Rendario.Common.Metadata.BeamType.Unknown):
					return xTInstrument.enDBBeamType.DBT_UNKOWN;
				// In the same way, an unlisted metadata value raises SALException instead of
				// returning DBT_UNKOWN.
				default:
					throw new SALException(string.Format("No beam type for imaging source '{0}'", beamType.ToString()));
			}
		}
	}
}
