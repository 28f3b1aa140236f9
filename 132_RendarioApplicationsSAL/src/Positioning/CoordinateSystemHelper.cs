/*
 * Translates between the application's coordinate-system enums and the server's xTInstrument
 * coordinate-system values. Both methods are name-for-name switches over the same twelve systems
 * and throw SALPositioningException for any other value. BeamPositioningBase calls
 * GetServerCoordinateSystem before each move and position read.
 */
using xT = xTInstrument;

namespace Rendario.Applications.SAL.Positioning
{
    internal class CoordinateSystemHelper
    {
        /// <summary>
        /// Twelve cases map to the server type; most names match, but Raw becomes
        /// enCoordinateSystemAllRaw, CapProbe becomes enCoordinateSystemCapprobe and
        /// TiltMinusTwelve becomes enCoordinateSystemTiltMinus12.
        /// BeamPositioningBase.IsCoordinateSystemSupported calls this inside a try block, so an
        /// unmapped value there gives false instead of an exception.
        /// </summary>
        public static xT.enCoordinateSystemType GetServerCoordinateSystem(
            PositioningCoordinateSystem coordinateSystem)
		{
			xT.enCoordinateSystemType serverCoordinateSystemValue;

			switch (coordinateSystem)
			{
				case PositioningCoordinateSystem.Raw:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemAllRaw;
					break;
				case PositioningCoordinateSystem.Stage:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemStage;
					break;
				case PositioningCoordinateSystem.Specimen:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemSpecimen;
					break;
				case PositioningCoordinateSystem.Shuttle:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemShuttle;
					break;
				case PositioningCoordinateSystem.MillingPosition:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemMillingPosition;
					break;
				case PositioningCoordinateSystem.ParkPosition:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemParkPosition;
					break;
				case PositioningCoordinateSystem.StageOrigin:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemStageOrigin;
					break;
				case PositioningCoordinateSystem.RelativeStageOrigin:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemRelativeStageOrigin;
					break;
				case PositioningCoordinateSystem.Unknown:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemUnknown;
					break;
				case PositioningCoordinateSystem.CapProbe:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemCapprobe;
					break;
				case PositioningCoordinateSystem.TiltMinusTwelve:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemTiltMinus12;
					break;
				case PositioningCoordinateSystem.FlipStageSpecimen:
					serverCoordinateSystemValue = xT.enCoordinateSystemType.enCoordinateSystemFlipStageSpecimen;
					break;

				// Reached for any value outside the twelve cases, such as an integer cast to the
				// enum; the message names the value.
				default:
					throw new SALPositioningException(
						string.Format("Unsupported positioning coordinate system '{0}'", coordinateSystem));
			}
		
			return serverCoordinateSystemValue;
		}

		/// <summary>
		/// Maps CoordinateSystemType to PositioningCoordinateSystem for the same twelve systems,
		/// e.g. CoordinateSystemType.CapProbe to PositioningCoordinateSystem.CapProbe. Any other
		/// value throws SALPositioningException instead of falling back to Unknown.
		/// </summary>
		public static PositioningCoordinateSystem ConvertCoordinateSystemType(CoordinateSystemType type)
		{
			switch (type)
			{
				case CoordinateSystemType.MillingPosition:
					return PositioningCoordinateSystem.MillingPosition;
				case CoordinateSystemType.ParkPosition:
					return PositioningCoordinateSystem.ParkPosition;
				case CoordinateSystemType.Raw:
					return PositioningCoordinateSystem.Raw;
				case CoordinateSystemType.RelativeStageOrigin:
					return PositioningCoordinateSystem.RelativeStageOrigin;
				case CoordinateSystemType.Shuttle:
					return PositioningCoordinateSystem.Shuttle;
				case CoordinateSystemType.Specimen:
					return PositioningCoordinateSystem.Specimen;
				case CoordinateSystemType.Stage:
					return PositioningCoordinateSystem.Stage;
				case CoordinateSystemType.StageOrigin:
					return PositioningCoordinateSystem.StageOrigin;
				case CoordinateSystemType.Unknown:
					return PositioningCoordinateSystem.Unknown;
				case CoordinateSystemType.TiltMinusTwelve:
					return PositioningCoordinateSystem.TiltMinusTwelve;
				case CoordinateSystemType.FlipStageSpecimen:
					return PositioningCoordinateSystem.FlipStageSpecimen;
				case CoordinateSystemType.CapProbe:
					return PositioningCoordinateSystem.CapProbe;
				default:
					throw new SALPositioningException(
						string.Format("Unsupported positioning coordinate system '{0}'", type));
			}
		}
	}
}
