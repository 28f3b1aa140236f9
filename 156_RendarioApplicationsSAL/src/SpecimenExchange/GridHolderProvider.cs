namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using XT.Instrument.gen;

    /// <summary>
    /// Implements the service interface <see cref="IGridHolderProvider" /> .
    /// </summary>
    public class GridHolderProvider : ObjectModelObject, IGridHolderProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridHolderProvider"/> class.
        /// </summary>
        /// <param name="sessionInformation">The session information.</param>
        /// <param name="objectName">Name of the object model class.</param>
        public GridHolderProvider(Infrastructure.ISessionInformation sessionInformation, string objectName)
            : base(sessionInformation, objectName)
        {
        }

        /// <summary>
        /// Gets the <see cref="IGridHolder"/> for a specifig holder.
        /// </summary>
        /// <param name="holderId">HolderID containing the holderr</param>
        /// <param name="gridHolderId">GridholderID</param>
        /// <returns>The specific holder</returns>
        public IGridHolder GetGridHolder(string holderId, string gridHolderId)
        {
            // When the provider is not available this throws NotImplementedException instead of
            // returning null, so callers must check IsAvailable first.
            if (IsAvailable)
            {
                Rendario.XT.Instrument.gen.IGridHolderInfo gridHolderInfo= this.GetOMObject<Rendario.XT.Instrument.gen.IGridHolderProvider>().GetGridHolder(holderId, gridHolderId);
                return new GridHolder(gridHolderInfo, holderId);
            }
            else
            {
                throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
            }
        }
      
       
        /// <summary>
        /// Gets a list of gridholders for a specific holder.
        /// </summary>
        /// <param name="holderId">HolderID containing the holderr</param>
        /// <returns>A list of gridholders</returns>
        public List<IGridHolder> GetGridHoldersForHolder(string holderId)
        {
            if (IsAvailable)
            {

                List<IGridHolder> gridHolders = new List<IGridHolder>();
                Rendario.XT.Instrument.gen.IGridHolderProvider gridholderProvider = this.GetOMObject<Rendario.XT.Instrument.gen.IGridHolderProvider>();
                // Returns only grid holder IDs as strings; each one needs its own GetGridHolder
                // call to fetch the full info.
                System.Array gridholdersInfo = gridholderProvider.GetGridsHoldersForHolder(holderId);
                // The untyped Array is cast to string element by element; an element of another
                // type throws InvalidCastException.
                foreach (string gridHolderInfo in gridholdersInfo)
                {
                    // One object model call per ID, so the cost grows with the number of grid
                    // holders.
                    GridHolder holder = new GridHolder(gridholderProvider.GetGridHolder(holderId, gridHolderInfo), holderId);
                    gridHolders.Add(holder);
                }
                return gridHolders;
            }
            else
            {
                throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
            }
        }

    }
}
