using System;
using Applications.Tomography.BusinessLogic.TileSet;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TileSet
{
    /// <summary>
    ///     A task <see cref="Rendario.Applications.Common.Tasks.ITask"/> to update the current tileset
    /// </summary>
    public class UpdateCurrentTileSetActivity : IUpdateCurrentTileSetActivity
    {
        private readonly ITomoActivityData _tomoActivityData;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="tomoActivityData">Tomo sequencer data</param>
        /// <exception cref="ArgumentNullException">tomoActivityData is null</exception>
        public UpdateCurrentTileSetActivity(ITomoActivityData tomoActivityData)
        {
            _tomoActivityData = tomoActivityData ?? throw new ArgumentNullException(nameof(tomoActivityData));
        }

        ///<inheritdoc/>
        public IQueuedTileSet QueuedTileSet { private get; set; }

        /// <summary>
        ///     Methods to execute the logic of the task
        /// </summary>
        public void Execute()
        {
            // Execute throws rather than clear the current tile set when none has been queued.
            if(QueuedTileSet == null)
                throw new ArgumentNullException(nameof(QueuedTileSet));

            _tomoActivityData.TileSetParameters.CurrentItem = QueuedTileSet;
        }
    }
}
