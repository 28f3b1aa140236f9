using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    ///     Object model wrapper of the Infrared beam positioning.
    /// </summary>
    internal class OMObjectInfraredBeamPositioning : BeamPositioningBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OMObjectInfraredBeamPositioning(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName) { }

        /// <summary>
        /// Calls the vendor API to link the motorical Z-Position changes to working distance changes.
        /// </summary>
        public void LinkZPosToFreeWorkingDistance()
        {
            ((IDBInfraRedBeamPositioning)OMObject).CoupleZToFWD();
        }

        /// <summary>
        /// Calls the vendor API to unlink the motorical Z-Position changes to working distance changes.
        /// </summary>
        public void UnlinkZPosToFreeWorkingDistance()
        {
            ((IDBInfraRedBeamPositioning)OMObject).HeightMapInvalidate();
        }

        /// <summary>
        /// Calls the vendor API to start a compucentric rotation.
        /// </summary>
        /// <param name="rotationAngle">The angle to be rotated.</param>
        public void RotateCompucentric(double rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            // Any mode other than Relative is sent as absolute.
            bool isRelative = positioningMoveMode == PositioningMoveMode.Relative;

            ((IDBInfraRedBeamPositioning)OMObject).RotateCompucentric(rotationAngle, isRelative, enCallType.Blocking);
        }

        /// <summary>
        /// Calls the vendor API to convert a position from one coordinate system (<see cref="Position.CoordinateSystem"/>) to another.
        /// </summary>
        /// <param name="systemCoordinate">The coordinate system to be coverted to.</param>
        /// <param name="positionToConvert">The position to be converted.</param>
        public Rendario.XT.Instrument.gen.Position ConvertCoordinate(PositioningCoordinateSystem systemCoordinate, Rendario.XT.Instrument.gen.Position positionToConvert)
        {
            // The server fills this result through the ref parameter; the position to convert has
            // to carry its own source system.
            Rendario.XT.Instrument.gen.Position convertedPosition = new Rendario.XT.Instrument.gen.Position();
            ((IDBInfraRedBeamPositioning)OMObject).ConvertCoordinates(CoordinateSystemHelper.GetServerCoordinateSystem(systemCoordinate),
                                        ref positionToConvert, ref convertedPosition);

            return convertedPosition;
        }

        /// <summary>
        /// Calls the vendor API to change the beam shift within the bounds of the image.
        /// </summary>
        public void MoveWithinImage(ImagePos position)
        {
            // Binning and subsectioning are both passed as flags, combined with a bitwise OR.
            int binningAndSubsectioning = (int)enImageSetupMask.enImageSetupMask_Binning | (int)enImageSetupMask.enImageSetupMask_Subsectioning;
            ((IDBInfraRedBeamPositioning)OMObject).ImageGet(ref position, binningAndSubsectioning);
        }

        /// <summary>
        /// Calls the vendor API to reset the beam-shifts if the beam is in 'linked' mode. Otherwise nothing is happening.
        /// </summary>
        /// <param name="compensate">Defines, wether the last image shift after DONE reset is maintained or not.</param>
        public void ResetBeamShift(bool compensate)
        {
            ((IDBInfraRedBeamPositioning)OMObject).ResetBeamShift(compensate);
        }
    }
}
