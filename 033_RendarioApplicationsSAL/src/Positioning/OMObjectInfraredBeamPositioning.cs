/*
 * Forwards infrared-beam stage operations by casting the shared OMObject to
 * IDBInfraRedBeamPositioning for each call. Compucentric rotation waits for the server to finish
 * before returning. Coordinate conversion is done by the server after CoordinateSystemHelper maps
 * the SAL coordinate system to the server enum. Nothing here catches exceptions, so server errors
 * reach the caller unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    internal class OMObjectInfraredBeamPositioning : BeamPositioningBase
    {
        #region Constructor

        public OMObjectInfraredBeamPositioning(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion

        public void LinkZPosToFreeWorkingDistance()
        {
            ((IDBInfraRedBeamPositioning)OMObject).CoupleZToFWD();
        }

        public void UnlinkZPosToFreeWorkingDistance()
        {
            ((IDBInfraRedBeamPositioning)OMObject).HeightMapInvalidate();
        }

        public void RotateCompucentric(double rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            // Absolute becomes true; any other PositioningMoveMode value is sent as false.
            var stageMode = positioningMoveMode == PositioningMoveMode.Absolute;

            // NOTE: For now, this function is blocking with synchronous call.
            ((IDBInfraRedBeamPositioning)OMObject).RotateCompucentric(rotationAngle, stageMode, enCallType.kSynchronous);
        }

        /// <summary>
        /// The SAL coordinate system is mapped to the server one. The server reads the input by
        /// reference and writes the result to the out variable that is returned.
        /// </summary>
        public Rendario.XT.Instrument.gen.Position ConvertCoordinate(PositioningCoordinateSystem systemCoordinate, Rendario.XT.Instrument.gen.Position positionToConvert)
        {
            Rendario.XT.Instrument.gen.Position convertedPosition;
            ((IDBInfraRedBeamPositioning)OMObject).ConvertCoordinates(
                CoordinateSystemHelper.GetServerCoordinateSystem(systemCoordinate), ref positionToConvert, out convertedPosition);
            return convertedPosition;
        }

        public void MoveWithinImage(ImagePos position)
        {
            ((IDBInfraRedBeamPositioning)OMObject).ImageGet(ref position, 5);

        }

        /// <summary>
        /// Resets the beam shift through the infrared beam interface.
        /// </summary>
        public void ResetBeamShift(bool compensate)
        {
            ((IDBInfraRedBeamPositioning)OMObject).ResetBeamShift(compensate);
        }
    }
}
