/*
 * Grid position converter that reports itself unavailable, since IsAvailable returns false.
 * ConvertGridPosition throws NotImplementedException for any input. The constructor keeps nothing
 * from its session or object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class GridPositionConvertor : IGridPositionConvertor
    {
        public bool IsAvailable
         {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// targetTilt and targetRotation default to null when the caller omits them.
        /// </summary>
        public Position ConvertGridPosition(Position initialGridPosition,
            PositioningCoordinateSystem coordinateSystem,
            Angle targetTilt = null,
            Angle targetRotation = null)
        {
            throw new NotImplementedException();
        }

        public GridPositionConvertor(ISessionInformation sessionInfo, string objectName)
        {
            
        }
    }
}
