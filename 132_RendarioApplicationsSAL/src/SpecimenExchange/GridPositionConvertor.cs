/*
 * Reports grid position conversion as unavailable. IsAvailable is false and ConvertGridPosition
 * throws NotImplementedException for every input, including when the optional tilt and rotation
 * are left null.
 */
using System;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Setup;
using Rendario.Common.Quantities;
using xTInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class GridPositionConvertor : IGridPositionConvertor
    {
        public bool IsAvailable => false;


        public Position ConvertGridPosition(Position initialGridPosition, PositioningCoordinateSystem coordinateSystem, Angle targetTilt = null, Angle targetRotation = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Session and object name are ignored and no state is kept.
        /// </summary>
        public GridPositionConvertor(Infrastructure.ISessionInformation sessionInfo, string objectName)
        {
        }


    }


}
