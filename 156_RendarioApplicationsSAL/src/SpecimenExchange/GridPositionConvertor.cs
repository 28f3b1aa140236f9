using System;
using System.Windows.Forms;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Common.Quantities;

    /// <summary>
    /// Implements the service interface <see cref="IGridPositionConvertor" />.
    /// </summary>
    public class GridPositionConvertor : IGridPositionConvertor
    {
        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable => false;

        /// <summary>
        /// Converts grid position.
        /// </summary>
        /// <param name="initialGridPosition">The initial grid position. </param>
        /// <param name="coordinateSystem">The coordinate system.</param>
        /// <param name="targetTilt">The target tilt.</param>
        /// <param name="targetRotation">The target rotation.</param>
        /// <returns>
        /// The converted position.
        /// </returns>
        public Position ConvertGridPosition(Position initialGridPosition, PositioningCoordinateSystem coordinateSystem, Angle targetTilt = null, Angle targetRotation = null)
        {
            // Always throws, whatever the arguments.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridPositionConvertor"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object model class.</param>
        public GridPositionConvertor(ISessionInformation sessionInfo, string objectName)
        {
        }
    }
}
