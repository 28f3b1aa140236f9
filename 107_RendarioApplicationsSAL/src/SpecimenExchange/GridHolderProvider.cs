/*
 * Reports the grid-holder service as unavailable and throws NotImplementedException from both
 * lookup methods. The constructor keeps neither of its arguments.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
	using System.Collections.Generic;
	using Rendario.Applications.SAL.Infrastructure;

	public class GridHolderProvider : IGridHolderProvider
    {
	    public GridHolderProvider(ISessionInformation sessionInfo, string objectName)
	    {
	    }

	    public bool IsAvailable
	    {
		    get { return false; }
	    }

	    /// <summary>
	    /// Callers should check IsAvailable, which is false here, before calling either lookup.
	    /// </summary>
	    public IGridHolder GetGridHolder(string holderId, string gridHolderId)
	    {
		    throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
	    }

	    public List<IGridHolder> GetGridHoldersForHolder(string holderId)
	    {
		    throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
	    }
	}
}
