/*
 * A factory maps each ordering strategy to an orderer. The orderer turns positions, each tagged
 * with an Include flag, into a list in that order, using the map context.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Workflow;

namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    public interface ITilesOrdererFactory
    {
        ITilesOrderer Get(OrderingStrategy strategy);
    }
    public interface ITilesOrderer
    {
         /// <summary>
         /// The method is generic over T, so any position type works; the result holds bare items
         /// without their flags.
         /// </summary>
         List<T> Order<T>(IReadOnlyList<Tuple<T, Include>> positions, MapContext mapContext);
    }
    public enum OrderingStrategy
    {
        RowByRow,
        ColumnByColumn,
        Serpentine,
        SpiralClockwise,
        SpiralAntiClockwise
    }

    public enum Include
    {
        Yes,
        No
    }
}
