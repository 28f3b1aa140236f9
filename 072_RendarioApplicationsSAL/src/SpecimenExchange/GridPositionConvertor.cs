/*
 * Reports grid position conversion as unavailable: IsAvailable is always false and
 * ConvertGridPosition throws. The constructor ignores its arguments.
 */
#region

using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	public class GridPositionConvertor :
    IGridPositionConvertor
	{
		#region Construction / Destruction

		public GridPositionConvertor(ISessionInformation sessionInfo, string objectName)
		{
   
		}

		#endregion

    #region IGridPositionConvertor Members

    public bool IsAvailable => false;

    /// <summary>
    /// The tilt and rotation parameters default to null, but the call throws
    /// NotImplementedException for every input, defaults included.
    /// </summary>
    public Rendario.Applications.SAL.Position ConvertGridPosition(Rendario.Applications.SAL.Position initialGridPosition, Rendario.Applications.SAL.PositioningCoordinateSystem coordinateSystem, Angle targetTilt = null, Angle targetRotation = null)
    {
      throw new NotImplementedException();
    }
    #endregion
  }
}
