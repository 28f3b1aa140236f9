/*
 * Represents one flip of a single grid holder to a target state. Start sends only that holder's
 * target to the shared AutomaticQuickFlipGridHolderControl, and the private handler turns server
 * action-state notifications into SAL ActionState values raised through StateChanged. Availability
 * holds only when the server's GridHolderIds lists newHolderState's id. IsStartable is get-only,
 * so it can be assigned only during construction.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Implementation of the IQuickFlipMovement interface.
    /// </summary>
    internal class QuickFlipMovement2 : IQuickFlipMovement
    {
        #region IQuickFlipMovement Members

        /// <inheritdoc/>
        public bool IsStartable { get; }

        /// <inheritdoc/>
        public event EventHandler<Rendario.EventArgs<bool>> IsStartableChanged;

        /// <inheritdoc/>
        public event EventHandler<Rendario.EventArgs<ActionState>> StateChanged;

        #endregion

        private AutomaticQuickFlipGridHolderControl autoQuickFlip;
        /// <summary>
        /// Target state for the holder; its gridHolderID also decides availability.
        /// </summary>
        private AutomaticQuickFlipGridHolderState newHolderState;

        /// <summary>
        /// Maps each server action state one to one; MI_AS_STARTED becoming Executing is the only
        /// case whose name changes.
        /// </summary>
        private void AutoQuickFlipOnOnFlipGridHoldersToStateActionStateChanged(enActionState envalue)
        {
            EventArgs<ActionState> ed;
            switch (envalue)
            {
                case enActionState.MI_AS_FAILED:
                    ed = new EventArgs<ActionState>(ActionState.Failed);
                    break;
                case enActionState.MI_AS_READY:
                    ed = new EventArgs<ActionState>(ActionState.Ready);
                    break;
                case enActionState.MI_AS_NOT_WRITEABLE:
                    ed = new EventArgs<ActionState>(ActionState.NotWriteable);
                    break;
                case enActionState.MI_AS_PENDING:
                    ed = new EventArgs<ActionState>(ActionState.Pending);
                    break;
                case enActionState.MI_AS_DONE:
                    ed = new EventArgs<ActionState>(ActionState.Done);
                    break;
                case enActionState.MI_AS_STARTED:
                    ed = new EventArgs<ActionState>(ActionState.Executing);
                    break;
                case enActionState.MI_AS_ERROR:
                    ed = new EventArgs<ActionState>(ActionState.Error);
                    break;
                case enActionState.MI_AS_DONE_WITH_ERROR:
                    ed = new EventArgs<ActionState>(ActionState.DoneWithError);
                    break;
                default:
                    // An unlisted value throws before StateChanged runs, so no subscriber sees an
                    // unknown state.
                    throw new ArgumentOutOfRangeException(nameof(envalue), envalue, null);
            }
            // Subscribers run synchronously on the thread that delivered the server notification.
            StateChanged?.Invoke(this, ed);
        }

        public bool IsAvailable
        {
            get
            {
                try
                {
                    // Same check as QuickFlipHolder2.IsAvailable, but against
                    // newHolderState.gridHolderID and without logging; a null control gives false.
                    if (autoQuickFlip != null)
                    {
                        foreach (var gridHolderId in autoQuickFlip.GridHolderIds)
                        {
                            // String == is ordinal and case-sensitive.
                            if (gridHolderId == newHolderState.gridHolderID)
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

        /// <inheritdoc/>
        public void Start()
        {
            // A one-element array sends only this holder's target; with a null control the call is
            // skipped without error.
            this.autoQuickFlip?.FlipGridHoldersToState(new []{ this.newHolderState }, true);
        }
    }
}
