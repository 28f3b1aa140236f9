namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using xTInstrument;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Infrared-beam positioning, with the same operations as the electron and ion variants.
    /// </summary>
    internal class OMObjectInfraredBeamPositioning : BeamPositioningBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectInfraredBeamPositioning" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public OMObjectInfraredBeamPositioning(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Links the z position to link the <see cref="IBeamPositioning.Z" /> position on <see cref="IBeamPositioning.EucentricHeight"/> of the object model to the
        /// stage height defined by the free working distance. If no free working distance was set the values from <see cref="IIcss"/> are also linked to the further up beams.
        /// </summary>
        public void LinkZPosToFreeWorkingDistance()
        {
            ((IDBInfraRedBeamPositioning)OMObject).CoupleZToFWD();
        }

        /// <summary>
        /// Unlinks the z position from the free working distance. This will invalidate the current Sampleheightmap.
        /// </summary>
        public void UnlinkZPosToFreeWorkingDistance()
        {
            ((IDBInfraRedBeamPositioning)OMObject).HeightMapInvalidate();
        }

        /// <summary>
        /// Call a compu rotation compensated move
        /// </summary>
        /// <param name="rotationAngle">Defines angle that the specimen stage is rotated.</param>
        /// <param name="positioningMoveMode">Defines if the stage is moved to its target position or if it stops at the edge of the movable range
        /// corresponding to the rotation angle.</param>
        public void RotateCompucentric(
            double rotationAngle,
            PositioningMoveMode positioningMoveMode)
        {
            // Only ClipToLimits requests clipping; every other mode passes false.
            var clip = positioningMoveMode == PositioningMoveMode.ClipToLimits;

            ((IDBInfraRedBeamPositioning)OMObject).RotateCompucentric(rotationAngle, clip, global::Common.enCallType.enCALLTYPE_ASYNC);
        }

        /// <summary>
        /// Convert coordinate systems
        /// </summary>
        /// <param name="systemCoordinate">Destination coordinate</param>
        /// <param name="positionToConvert">Input position</param>
        /// <returns>Converted position</returns>
        public xTInstrument.Position ConvertCoordinate(
            PositioningCoordinateSystem systemCoordinate,
            xTInstrument.Position positionToConvert)
        {
            // Out buffer for the converted position; the destination system is passed separately
            // from the system stamped on the input.
            xTInstrument.Position position = default(xTInstrument.Position);

            ((IDBInfraRedBeamPositioning)OMObject).ConvertCoordinates(
                CoordinateSystemHelper.GetServerCoordinateSystem(systemCoordinate),
                ref positionToConvert,
                ref position);

            return position;
        }

        /// <summary>
        /// Moves to a specified point in a SEM image
        /// </summary>
        /// <param name="position">Clicked position in SEM image</param>
        public void MoveWithinImage(ImagePos position)
        {
            ((IDBInfraRedBeamPositioning)OMObject).ImageGet(ref position, 5);
        }

        /// <summary>
        /// Resets the beam shift.
        /// </summary>
        /// <param name="compensate">if set to <c>true</c> [compensate].</param>
        public void ResetBeamShift(bool compensate)
        {
            ((IDBInfraRedBeamPositioning)OMObject).ResetBeamShift(compensate);
        }
    }
}
