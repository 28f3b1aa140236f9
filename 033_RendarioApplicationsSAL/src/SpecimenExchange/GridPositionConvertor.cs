namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;

    /// <summary>
    /// Unsupported on this platform: IsAvailable is always false and ConvertGridPosition always
    /// throws.
    /// </summary>
    public class GridPositionConvertor : IGridPositionConvertor
    {
        /// <summary>
        /// Gets a value indicating whether this IGridPositionConvertor is available.
        /// </summary>
        public bool IsAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Converts the position of the provided grid holder so that the grid is shown perpendicular to the optic axis.
        /// It assumes that the grid is mounted with the aperture in the direction of the the grid holder x axes.
        /// </summary>
        /// <param name="initialGridPosition">Represents the initial grid holder position</param>
        /// <param name="coordinateSystem">Represents the coordinate system in which the returned position will be expressed</param>
        /// <param name="targetTilt">Target tilt value for the result; defaults to 0</param>
        /// <param name="targetRotation">Target rotation value for the result; defaults to 0</param>
        /// <returns>The converted grid hold position</returns>
        public Position ConvertGridPosition(Position initialGridPosition, PositioningCoordinateSystem coordinateSystem, Angle targetTilt = null, Angle targetRotation = null)
        {
            // Throws for every input, including the default null tilt and rotation.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Arguments are ignored; no state is kept.
        /// </summary>
        public GridPositionConvertor(ISessionInformation sessionInfo,
                             string objectName)
        {
        }
    }
}
