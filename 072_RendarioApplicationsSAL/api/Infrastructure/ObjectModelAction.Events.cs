// Part of the action that no part holds: its public events. The first handler of an event
// subscribes the object model's event of the same kind, and the last one to leave drops it, as the
// access layer's other object model wrappers do; the handlers of the class then raise the event.
namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelAction
    {
        /// <summary>
        /// The field stateChanged is null exactly when no handler is attached. The add and remove
        /// accessors below use that test alone to decide when to link to or unlink from the object
        /// model's OnStateChanged. Handlers receive an ActionState in their args.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.ActionState>> StateChanged
        {
            add
            {
                // The test must run before the handler is added. If the two were swapped, the
                // field would never be null here and the object model event would never be
                // subscribed. With handlers A then B, adding A subscribes OnStateChanged and
                // adding B only joins the list.
                if (stateChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnStateChanged += this.ObjectModelAction_OnStateChanged;
                }

                // This line runs only after the subscription above has returned. If the cast or
                // the subscription throws, the handler is not kept and the field stays null.
                // Adding the same handler twice lists it twice.
                stateChanged += value;
            }

            remove
            {
                // Removal comes first so that the test below sees the list without this handler.
                // Removing A of A and B leaves B and keeps the link; removing B then empties the
                // field and drops OnStateChanged.
                stateChanged -= value;
                if (stateChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnStateChanged -= this.ObjectModelAction_OnStateChanged;
                }
            }
        }

        /// <summary>
        /// The public name differs from the object model's OnStartableChanged, which it is linked
        /// to. Its args carry a bool, and the link follows the same first-in, last-out rule as
        /// StateChanged.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> IsStartableChanged
        {
            add
            {
                if (isStartableChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnStartableChanged += this.ObjectModelAction_OnStartableChanged;
                }

                isStartableChanged += value;
            }

            remove
            {
                // Removing a handler that was never added leaves the field unchanged, so the
                // object model link stays while any other handler remains.
                isStartableChanged -= value;
                if (isStartableChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnStartableChanged -= this.ObjectModelAction_OnStartableChanged;
                }
            }
        }

        /// <summary>
        /// This event is linked to OnCancellableChanged. Each accessor in this class casts OMObject
        /// to the object model's Action type, so an OMObject of another type throws
        /// InvalidCastException on add or remove.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> CancellableChanged
        {
            add
            {
                if (cancellableChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnCancellableChanged += this.ObjectModelAction_OnCancellableChanged;
                }

                cancellableChanged += value;
            }

            remove
            {
                cancellableChanged -= value;
                if (cancellableChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnCancellableChanged -= this.ObjectModelAction_OnCancellableChanged;
                }
            }
        }

        public event System.EventHandler<Rendario.EventArgs<bool>> AbortableChanged
        {
            add
            {
                if (abortableChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnAbortableChanged += this.ObjectModelAction_OnAbortableChanged;
                }

                abortableChanged += value;
            }

            remove
            {
                abortableChanged -= value;
                if (abortableChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnAbortableChanged -= this.ObjectModelAction_OnAbortableChanged;
                }
            }
        }

        /// <summary>
        /// Unlike the bool events above, TimeoutChanged passes a double in its args, so a handler
        /// must be typed for EventArgs&lt;double&gt; to attach.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<double>> TimeoutChanged
        {
            add
            {
                if (timeoutChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnTimeoutChanged += this.ObjectModelAction_OnTimeoutChanged;
                }

                timeoutChanged += value;
            }

            remove
            {
                timeoutChanged -= value;
                if (timeoutChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnTimeoutChanged -= this.ObjectModelAction_OnTimeoutChanged;
                }
            }
        }

        /// <summary>
        /// ProgressChanged and Error both pass an int in their args, so one handler method with
        /// that signature can attach to either.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<int>> ProgressChanged
        {
            add
            {
                if (progressChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnProgressChanged += this.ObjectModelAction_OnProgressChanged;
                }

                progressChanged += value;
            }

            remove
            {
                progressChanged -= value;
                if (progressChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnProgressChanged -= this.ObjectModelAction_OnProgressChanged;
                }
            }
        }

        /// <summary>
        /// Finished, Cancelled and Aborted are plain EventHandler events whose handlers get no
        /// value in their args. Their link to the matching object model event still follows the
        /// first-in, last-out rule.
        /// </summary>
        public event System.EventHandler Finished
        {
            add
            {
                if (finished == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnFinished += this.ObjectModelAction_OnFinished;
                }

                finished += value;
            }

            remove
            {
                finished -= value;
                if (finished == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnFinished -= this.ObjectModelAction_OnFinished;
                }
            }
        }

        public event System.EventHandler<Rendario.EventArgs<int>> Error
        {
            add
            {
                if (error == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnError += this.ObjectModelAction_OnError;
                }

                error += value;
            }

            remove
            {
                error -= value;
                if (error == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnError -= this.ObjectModelAction_OnError;
                }
            }
        }

        public event System.EventHandler Cancelled
        {
            add
            {
                if (cancelled == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnCancelled += this.ObjectModelAction_OnCancelled;
                }

                cancelled += value;
            }

            remove
            {
                cancelled -= value;
                if (cancelled == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnCancelled -= this.ObjectModelAction_OnCancelled;
                }
            }
        }

        public event System.EventHandler Aborted
        {
            add
            {
                if (aborted == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnAborted += this.ObjectModelAction_OnAborted;
                }

                aborted += value;
            }

            remove
            {
                aborted -= value;
                if (aborted == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnAborted -= this.ObjectModelAction_OnAborted;
                }
            }
        }

        /// <summary>
        /// SynchronizedChanged passes a bool and links to OnSynchronizedChanged. Each of the eleven
        /// events keeps its own field, so attaching to one never links the object model's other
        /// events.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> SynchronizedChanged
        {
            add
            {
                if (synchronizedChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnSynchronizedChanged += this.ObjectModelAction_OnSynchronizedChanged;
                }

                synchronizedChanged += value;
            }

            remove
            {
                // If this removal empties the field but the object model unsubscription then
                // throws, the handler is already gone from the list while the object model link
                // remains.
                synchronizedChanged -= value;
                if (synchronizedChanged == null)
                {
                    ((Rendario.XT.Common.gen.Action)this.OMObject).OnSynchronizedChanged -= this.ObjectModelAction_OnSynchronizedChanged;
                }
            }
        }
    }
}
