/*
 * Serves the automatic quick flip: it hands out one holder object per holder id and converts grid
 * positions between horizontal and vertical orientation. Holders are created on first request and
 * cached in a dictionary that also serves as the lock for every access. LeftHolder, RightHolder
 * and SingleGridHolder are fixed-id lookups through GetQuickFlipHolder. Each conversion moves the
 * position into stage-center coordinates, passes it to the server in the server's position type,
 * and converts the answer back into the caller's coordinate system.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the <see cref="IQuickFlip"/> interface. The quick flip is a robotic arm responsible for conveying a grid inbetween specimen exchange chamber and the cartridges. 
    /// </summary>
    internal class QuickFlip : ObjectModelObject, IQuickFlip
    {

        /// <inheritdoc/>
        public IQuickFlipHolder LeftHolder => GetQuickFlipHolder("LeftHolder");

		/// <inheritdoc/>
		public IQuickFlipHolder RightHolder => GetQuickFlipHolder("RightHolder");

		/// <inheritdoc/>
		public IQuickFlipHolder SingleGridHolder => GetQuickFlipHolder("SingleGridHolder");

		/// <summary>
		/// Cache of holders keyed by id; it is locked on every read and write, so concurrent
		/// callers are serialized.
		/// </summary>
		private Dictionary<string, IQuickFlipHolder> gridHolders { get; }

        /// <inheritdoc/>
        public IQuickFlipHolderControl QuickFlipHolderControl { get; }

        /// <inheritdoc/>
        public IQuickFlipHolder GetQuickFlipHolder(string holderId)
        {
            lock (gridHolders)
            {
                // The id is not checked against the server's holder list here, so an unknown id
                // also gets a holder object.
                if (!gridHolders.ContainsKey(holderId))
                {
                    gridHolders[holderId] = new QuickFlipHolder2(sessionInformation, $"Instrument.Options.AutomaticQuickFlip", holderId);
                }

                // Repeated calls with one id return the same instance, e.g. two reads of
                // LeftHolder give one object.
                return gridHolders[holderId];
            }
        }

        /// <inheritdoc/>
        public IEnumerable<IQuickFlipHolder> GetQuickFlipHolders()
        {
            lock (gridHolders)
            {
                // ToList copies the values while the lock is held, so callers enumerate a separate
                // list that later additions do not change.
                return gridHolders.Values.ToList();
            }
        }

        /// <summary>
        /// Rebuilds the cache from the server's GridHolderIds: clearing first drops ids the server
        /// no longer lists, then one fresh holder is made per listed id.
        /// </summary>
        private void SetHolders()
        {
            lock( gridHolders )
            {
                gridHolders.Clear();
                // The cast throws InvalidCastException if OMObject is not an
                // AutomaticQuickFlipGridHolderControl.
                foreach (string gridHolderId in ((Rendario.XT.Instrument.gen.AutomaticQuickFlipGridHolderControl)this.OMObject).GridHolderIds)
                {
                    // Holders handed out before the rebuild are replaced in the cache, not
                    // updated, so old references stay separate objects.
                    gridHolders[gridHolderId] = new QuickFlipHolder2(sessionInformation, $"Instrument.Options.AutomaticQuickFlip", gridHolderId);
                }
            }
        }

        /// <inheritdoc/>
        public Position ConvertGridPositionToVertical(Position horizontalPosition, BeamType beam = BeamType.Electron, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.Coincidence)
        {
            Microscope microscope = Microscope.GetMicroscopeInterface();

            // The input, given in positioningCoordinate for the chosen beam, is turned into
            // stage-center coordinates, the frame the server call below receives.
            Position posInStage = microscope.Positioning.ConvertCoordinate(beam, positioningCoordinate, PositioningCoordinateSystem.StageCenter, horizontalPosition);

            var autoQfCtrl = this.GetOMObject<Rendario.XT.Instrument.gen.IAutomaticQuickFlip>();

            // Translates the SAL position into the server's type before the call; GetPosition
            // translates the answer back.
            var serverPosition = PositionHelper.GetServerPosition(posInStage);
            var newServerPosition = autoQfCtrl.ConvertGridPositionToVertical(serverPosition);
            
            // Converts back from stage-center to positioningCoordinate, so input and output share
            // one frame; with the defaults, an electron-beam Coincidence position returns as
            // Coincidence.
            return microscope.Positioning.ConvertCoordinate(beam, PositioningCoordinateSystem.StageCenter, positioningCoordinate, PositionHelper.GetPosition(newServerPosition));

        }

        /// <inheritdoc/>
        public Position ConvertGridPositionToHorizontal(Position verticalPosition, BeamType beam = BeamType.Electron, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.Coincidence)
        {
            Microscope microscope = Microscope.GetMicroscopeInterface();

            // Mirrors ConvertGridPositionToVertical step for step; only the server conversion
            // called differs.
            Position posInStage = microscope.Positioning.ConvertCoordinate(beam, positioningCoordinate, PositioningCoordinateSystem.StageCenter, verticalPosition);

            var autoQfCtrl = this.GetOMObject<Rendario.XT.Instrument.gen.IAutomaticQuickFlip>();

            var serverPosition = PositionHelper.GetServerPosition(posInStage);
            var newServerPosition = autoQfCtrl.ConvertGridPositionToHorizontal(serverPosition);

            return microscope.Positioning.ConvertCoordinate(beam, PositioningCoordinateSystem.StageCenter, positioningCoordinate, PositionHelper.GetPosition(newServerPosition));
        }
    }
}
