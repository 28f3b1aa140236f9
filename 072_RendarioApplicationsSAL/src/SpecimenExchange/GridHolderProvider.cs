/*
 * Reports grid holders as unavailable. IsAvailable is always false, and both lookups throw
 * NotImplementedException whatever their arguments, so callers should test IsAvailable before
 * asking for holders. The constructor ignores the session and name it is given.
 */
#region

using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
  public class GridHolderProvider : IGridHolderProvider
  {
    #region IGridHolderProvider Members

    public bool IsAvailable => false;

    /// <summary>
    /// Throws for any pair of ids, including null or empty ones; it does no lookup.
    /// </summary>
    public IGridHolder GetGridHolder(string holderId, string gridHolderId)
    {
      throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
    }

    public List<IGridHolder> GetGridHoldersForHolder(string holderId)
    {
      throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
    }
    #endregion

    #region Construction / Destruction

    public GridHolderProvider(ISessionInformation sessionInfo, string objectName)
      
    {
   
    }

    #endregion
  }
}
