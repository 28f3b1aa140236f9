namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using System.Collections.Generic;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Implementation of IGridHolderProvider interface for XT microscopes
    /// </summary>
    public class GridHolderProvider : IGridHolderProvider
    {
        /// <summary>
        /// Gets a value indicating whether this IGridHolderProvider is available.
        /// </summary>
        public bool IsAvailable
        {
            // Always false, so callers should check this before calling either method below, which
            // always throw.
            get { return false; }
        }

        /// <summary>
        /// Gets a grid holder by Id from the specified holder
        /// </summary>
        /// <param name="holderId">holder ID</param>
        /// <param name="gridHolderId">grid holder ID to get from the specified holder</param>
        /// <returns>The requested grid holder</returns>
        public IGridHolder GetGridHolder(string holderId, string gridHolderId)
        {
            // Always throws NotImplementedException, whatever the arguments.
            throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
        }

        /// <summary>
        /// Gets a the list of grid holders from the specified holder
        /// </summary>
        public List<IGridHolder> GetGridHoldersForHolder(string holderId)
        {
            // Always throws NotImplementedException; it never returns an empty list.
            throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
        }

        /// <summary>
        /// Both arguments are ignored; the constructor only keeps the signature shared with the
        /// other providers.
        /// </summary>
        public GridHolderProvider(ISessionInformation sessionInfo,
                             string objectName)
        {
        }
    }
}
