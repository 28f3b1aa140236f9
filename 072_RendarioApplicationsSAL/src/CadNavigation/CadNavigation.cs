/*
 * Exposes CAD positions held in an object-model collection. The function group creates a
 * CadPositions through SalLogger.Create; CadPositions forwards counting, point reads, clearing and
 * change events to an OMCadPositions wrapper. Each stored point holds two coordinate pairs, and
 * the coordinate system picks the pair.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.CadNavigation
{
    public class CadNavigationFunctionGroup : FunctionGroup, ICadNavigation
    {
        ICadPositions cadPositions;
        public CadNavigationFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo)
        {
            // Initialize is empty, so this constructor call is all the setup the group does.
            cadPositions = SalLogger.Create<CadPositions, ICadPositions>(configuration, sessionInfo);
        }

        protected override void Initialize()
        {
        }
        public ICadPositions CadPositions { get { return cadPositions; } }
    }

    public class CadPositions : ICadPositions
    {
        const string cadPositionsObjectModelName = @"Instrument.Options.CADPositions";
        readonly OMCadPositions omCadPositions;
        public CadPositions(SALConfiguration configuration, SessionInformation sessionInfo)
        {
            // Binds to the object "Instrument.Options.CADPositions" for the lifetime of this
            // instance.
            omCadPositions = new OMCadPositions(sessionInfo, cadPositionsObjectModelName);

        }
        public event EventHandler<EventArgs<Dictionary<CadCoordinateSystem, IList<Position>>>> CadPositionsChanged
        {
            // Handlers attach to the wrapper's event, which it raises with full lists for both
            // coordinate systems.
            add { omCadPositions.CadPositionsChanged += value; }
            remove { omCadPositions.CadPositionsChanged -= value; }
        }

        public Position GetPosition(int positionIndex, CadCoordinateSystem coordinateSystem,out int positionNumber)
        {
            return omCadPositions.GetPoint(positionIndex,coordinateSystem,out positionNumber);
        }

        public int Count { get { return omCadPositions.GetCount(); } }

        public void Clear()
        {
            omCadPositions.Clear();
        }
    }

    class OMCadPositions : ObjectModelObject
    {
        public OMCadPositions(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {

        }

        public int GetCount()
        {
            var options = (ICADPositions)OMObject;
            return options.Count;
        }

        public void Clear()
        {
            var pts = (ICADPositions)OMObject;
            pts.Clear();
        }

        /// <summary>
        /// Reads both pairs for the point; Xt selects the first (x1, y1), and any other system
        /// selects the second (x2, y2).
        /// </summary>
        public Position GetPoint(int index, CadCoordinateSystem coordinateSystem, out int pointNumber)
        {
            double x1, y1,x2,y2;
            var pts = (ICADPositions)OMObject;
            pts.GetPoint(index, out pointNumber, out x1, out y1, out x2, out y2);
            return new Position
            {
                X = coordinateSystem == CadCoordinateSystem.Xt ? new Rendario.Common.Quantities.Length(x1) : new Rendario.Common.Quantities.Length(x2),
                Y = coordinateSystem == CadCoordinateSystem.Xt ? new Rendario.Common.Quantities.Length(y1) : new Rendario.Common.Quantities.Length(y2)
            };
        }

        public event EventHandler<EventArgs<Dictionary<CadCoordinateSystem, IList<Position>>>> CadPositionsChanged;

        /// <summary>
        /// Rebuilds both position lists from the first count entries and raises CadPositionsChanged
        /// only when a handler is attached.
        /// </summary>
        void cadPositionEvents_OnCollectionChanged(int count)
        {
            SalLogger.Log(@"xTCadPositions has fired a OnCollectionChanged event.");
            if (CadPositionsChanged != null)
            {
                var cadPositions = (ICADPositions)OMObject;
                var xtPos = new List<Position>();
                var xtsemPos = new List<Position>();
                for (int i = 0; i < count; i++)
                {
                    double x1, y1, x2, y2;
                    int posIndex;

                    cadPositions.GetPoint(i, out posIndex, out x1, out y1, out x2, out y2);

                    var xtPos1 = new Position { X = new Rendario.Common.Quantities.Length(x1), Y = new Rendario.Common.Quantities.Length(y1) };
                    var xtPos2 = new Position { X = new Rendario.Common.Quantities.Length(x2), Y = new Rendario.Common.Quantities.Length(y2) };
                    // Positions are stored at their 1-based number minus one, padding gaps with
                    // empty Positions. For example, if position number 3 arrives first, indices 0
                    // to 2 are filled, then index 2 is set.
                    for (int j = xtPos.Count; j <= posIndex - 1; j++)
                    {
                        xtPos.Insert(j, new Position());
                        xtsemPos.Insert(j, new Position());
                    }
                    xtPos[posIndex - 1] = xtPos1;
                    xtsemPos[posIndex - 1] = xtPos2;
                }
                var dict = new Dictionary<CadCoordinateSystem, IList<Position>>();
                dict[CadCoordinateSystem.Xt] = xtPos;
                // Xm receives the second coordinate pair of each point.
                dict[CadCoordinateSystem.Xm] = xtsemPos;
                var args = new EventArgs<Dictionary<CadCoordinateSystem, IList<Position>>>(dict);
                CadPositionsChanged(this, args);
            }
        }
    }
}
