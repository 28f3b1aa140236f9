using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Common.Quantities;
    using System.Collections.Generic;

    /// <summary>
    /// Implements the service interface <see cref="IGridHolder" /> .
    /// </summary>
    internal class GridHolder : IGridHolder
    {
        /// <summary>
        /// Gets the grid holder ID (e.g., "Circular Holder 1").
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Gets the Identifier (barcode) of the grid holder sample.
        /// </summary>
        public string HolderSampleId { get; }

        /// <summary>
        /// Gets the IGridHolder Grids.
        /// </summary>
        public IList<SharedDataTypes.IGrid> Grids { get; } = new List<SharedDataTypes.IGrid>();

        /// <summary>
        /// Gets the Holder ID
        /// </summary>
        public string HolderId { get; }  

        /// <summary>
        /// Creates an instance of <see cref="GridHolder" />
        /// </summary>
        /// <param name="gridHolderInfo">
        /// The grid holder information from the object model.
        /// </param>
        /// <param name="holderId">
        /// The ID of the holder containing the grid holder.
        /// </param>
        public GridHolder(IGridHolderInfo gridHolderInfo, string holderId)
        {
            // Grids are built first, then the identifiers are assigned; an empty grid list leaves
            // Grids empty but the holder is still valid.
            foreach (GridInfo gridInfo in gridHolderInfo.GetGridsForHolder)
            {
                Position position = NavigationDevices.NavigationTypeConversionsHelper.CoordinatesToPosition(gridInfo.gridPosition,
                   gridInfo.mask);
                PositioningCoordinateSystem coordSystem = NavigationDevices.NavigationTypeConversionsHelper.XTCoordinateSystemSALCoordinateSystem(gridInfo.coordinatesSystem);
                // The object model supplies the relative angle in radians, so the unit is fixed
                // here.
                Angle angle = new Angle(gridInfo.RelativeAngleOfPosition, AngleUnit.Radian);

                SharedDataTypes.Grid grid = new SharedDataTypes.Grid(gridInfo.ID, position, coordSystem, angle);
                Grids.Add(grid);
            }

            Id = gridHolderInfo.gridHolderID;
            HolderSampleId = gridHolderInfo.GridHolderSample;
            // The holder ID is taken from the caller, not from the grid holder info.
            HolderId = holderId;
        }
    }
}
