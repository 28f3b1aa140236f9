/*
 * Represents one grid holder of the automatic quick flip, identified by holderID and served by the
 * shared AutomaticQuickFlipGridHolderControl. A holder is available only when the server's
 * GridHolderIds contains its id. Reading State gives Unknown when the holder is unavailable or the
 * server throws NotSupportedException, while writing State on an unavailable holder throws. The
 * private change handler re-reads State and raises StateChanged only when it differs from
 * previousState.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the <see cref="IQuickFlipHolder"/> interface. 
    /// The <see cref="IQuickFlipHolder"/>-instances represent individual grid holders.
    /// </summary>
    internal class QuickFlipHolder2 : ObjectModelObject, IQuickFlipHolder
    {
        /// <summary>
        /// Last state reported through StateChanged; it starts at the enum default, so a first
        /// notification reading that same value raises no event.
        /// </summary>
        private QuckFlipHolderState previousState;

        /// <inheritdoc/>
        public event EventHandler<Rendario.EventArgs<QuckFlipHolderState>> StateChanged;

        /// <inheritdoc/>
        public IQuickFlipMovement FlipHorizontal { get; private set; }
        /// <inheritdoc/>
        public IQuickFlipMovement FlipVertical { get; private set; }

        /// <inheritdoc/>
        public QuckFlipHolderState State
        {
            get
            {
                try
                {
                    // Each State read first does a full availability scan of GridHolderIds before
                    // asking for the holder's state.
                    if (IsAvailable)
                    {
                        LogObjectModelPropertyGet("GridHolderIds", "");
                        return autoQuickFlip.GetGridHolderState(holderID).GetSalState();
                    }

                }
                catch (NotSupportedException)
                {
                    //catch when not configured
                    return QuckFlipHolderState.Unknown;
                }

                // Reached when the id is not among GridHolderIds or autoQuickFlip is null.
                return QuckFlipHolderState.Unknown;
            }
            set
            {
                // Unlike the getter, which falls back to Unknown, a write to an unavailable holder
                // throws instead of being ignored.
                if (IsAvailable)
                {
                    {
                        // The SAL state is converted to the server enum before SetGridHolderState.
                        XT.Instrument.gen.enAutomaticQuickFlipHolderState state = value.GetServerState();
                        
                        autoQuickFlip.SetGridHolderState(holderID, state);
                    }
                }
                else
                {
                    throw new NotSupportedException("Holder is not available, can't set its state.");
                }
            }
        }

		/// <inheritdoc/>
		public override bool IsAvailable
        {
            get
            {
                try
                {
                    // A null control makes the holder unavailable without throwing.
                    if(autoQuickFlip != null)
                    { 
                        LogObjectModelPropertyGet("GridHolderIds", "");

                        foreach (var gridHolderId in autoQuickFlip.GridHolderIds)
                        {
                            // String == is ordinal and case-sensitive, so ids differing only in
                            // case do not match.
                            if (gridHolderId == holderID)
                            {
                                return true;
                            }
                        }
                    }
                }
                //catch when not configured
                catch (NotSupportedException)
                {
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Shared server control; both State and IsAvailable depend on it.
        /// </summary>
        private AutomaticQuickFlipGridHolderControl autoQuickFlip;
        private string holderID;

        private void AutoQuickFlipOnOnGridHoldersStatesChanged()
        {
	        // Reading State once keeps the comparison and the event argument on the same value,
	        // even if the server changes meanwhile.
	        var state = State;
            if (previousState != state)
            {
                previousState = state;
                var ed = new Rendario.EventArgs<QuckFlipHolderState>(state);
                StateChanged?.Invoke(this, ed);
            }
        }


        #region ToString
        /// <inheritdoc/>
        public override string ToString()
        {
            // The holder shows as its id, e.g. in lists or logs.
            return holderID;
        }
		#endregion ToString
	}
}
