/*
 * Reports grid position conversion as unavailable and keeps none of its constructor arguments.
 * ConvertGridPosition throws NotImplementedException whatever its inputs.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
	using System;
	using Rendario.Applications.SAL.Infrastructure;
	using Rendario.Common.Quantities;

	public class GridPositionConvertor : IGridPositionConvertor
    {
	    public GridPositionConvertor(ISessionInformation sessionInfo, string objectName)
	    {
	    }

	    public bool IsAvailable
	    {
		    get { return false; }
	    }

	    /// <summary>
	    /// Whatever coordinate system, tilt or rotation is passed, the call ends in
	    /// NotImplementedException.
	    /// </summary>
	    public Position ConvertGridPosition(Position initialGridPosition, PositioningCoordinateSystem coordinateSystem,
	                                        Angle targetTilt = null, Angle targetRotation = null)
	    {
		    throw new NotImplementedException();
	    }
	}
}
