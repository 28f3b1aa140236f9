/*
 * Maps between three coordinate system enumerations: the client PositioningCoordinateSystem, the
 * server enCoordinateSystemType and CoordinateSystemType. GetServerCoordinateSystem turns a client
 * system into a server one before each request. ConvertCoordinateSystemType turns a
 * CoordinateSystemType into a client system. Chaining the two takes, for example, RawTilt to
 * RawUser and then to enCoordinateSystemRawTILT. A value with no case throws
 * SALPositioningException, which IsCoordinateSystemSupported in the beam positioning code turns
 * into false.
 */
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    internal class CoordinateSystemHelper
    {
        /// <summary>
        /// Each of the thirteen listed client systems maps to exactly one server system. The names
        /// do not always match: ImageBeam goes to the absolute system, Specimen to the raw-opposite
        /// system, and Buffered to the user system.
        /// </summary>
        public static enCoordinateSystemType GetServerCoordinateSystem(PositioningCoordinateSystem coordinateSystem)
        {
            switch (coordinateSystem)
            {
                case PositioningCoordinateSystem.ImageBeam:
                    return enCoordinateSystemType.enCoordinateSystemTypeAbsolute;
                case PositioningCoordinateSystem.RawUser:
                    return enCoordinateSystemType.enCoordinateSystemRawTILT;
                case PositioningCoordinateSystem.Specimen:
                    return enCoordinateSystemType.enCoordinateSystemTypeRawOpposite;
                case PositioningCoordinateSystem.XtDetector:
                    return enCoordinateSystemType.enCoordinateSystemTypeXtDetector;
                case PositioningCoordinateSystem.Buffered:
                    return enCoordinateSystemType.enCoordinateSystemUser;
                case PositioningCoordinateSystem.BufferedUnTilted:
                    return enCoordinateSystemType.enCoordinateSystemBufferUntilted;
                case PositioningCoordinateSystem.BufferedTilted:
                    return enCoordinateSystemType.enCoordinateSystemBufferTilted;
                case PositioningCoordinateSystem.StageNavigator:
                    return enCoordinateSystemType.enCoordinateSystemStageNavigator;
                case PositioningCoordinateSystem.ZoomInto:
                    return enCoordinateSystemType.enCoordinateSystemZoomInto;
                case PositioningCoordinateSystem.MicroProbe:
                    return enCoordinateSystemType.enCoordinateSystemMicroProbe;
                case PositioningCoordinateSystem.Compustage:
                    return enCoordinateSystemType.enCoordinateSystemCompustage;
                case PositioningCoordinateSystem.CurrentTrain:
                    return enCoordinateSystemType.enCoordinateSystemCurrentTrain;
                // No input to ConvertCoordinateSystemType produces Raw, so Raw only reaches this
                // method from a caller that names it directly.
                case PositioningCoordinateSystem.Raw:
                    return enCoordinateSystemType.enCoordinateSystem_Raw;
                
                // Any client value not listed, including an integer cast outside the enum, lands
                // here and throws with the value in the message.
                default:
                    throw new SALPositioningException(
                        $"Unsupported positioning coordinate system '{coordinateSystem}'");
            }
        }

        /// <summary>
        /// Handles twelve cases. Each result is also listed in GetServerCoordinateSystem, so
        /// converting and then mapping to the server never reaches that method's default case.
        /// </summary>
        public static PositioningCoordinateSystem ConvertCoordinateSystemType(CoordinateSystemType type)
        {
            switch (type)
            {
                case CoordinateSystemType.RawSpecimen:
                    return PositioningCoordinateSystem.Specimen;

                case CoordinateSystemType.RawTilt:
                    return PositioningCoordinateSystem.RawUser;

                case CoordinateSystemType.StageNavigator:
                    return PositioningCoordinateSystem.StageNavigator;

                case CoordinateSystemType.Absolute:
                    return PositioningCoordinateSystem.ImageBeam;

                case CoordinateSystemType.MicroProbe:
                    return PositioningCoordinateSystem.MicroProbe;

                case CoordinateSystemType.ZoomInto:
                    return PositioningCoordinateSystem.ZoomInto;

                // PatternBuffer lands on Buffered, which GetServerCoordinateSystem then sends to
                // enCoordinateSystemUser.
                case CoordinateSystemType.PatternBuffer:
                    return PositioningCoordinateSystem.Buffered;

                case CoordinateSystemType.CurrentTrain:
                    return PositioningCoordinateSystem.CurrentTrain;

                case CoordinateSystemType.Compustage:
                    return PositioningCoordinateSystem.Compustage;

                case CoordinateSystemType.BufferUntilted:
                    return PositioningCoordinateSystem.BufferedUnTilted;

                case CoordinateSystemType.XtDetector:
                    return PositioningCoordinateSystem.XtDetector;

                case CoordinateSystemType.BufferTilted:
                    return PositioningCoordinateSystem.BufferedTilted;
                // Any other CoordinateSystemType throws with its value in the message.
                default:
                    throw new SALPositioningException(
                        $"Unsupported positioning coordinate system '{type}'");

            }
        }
    }
}
