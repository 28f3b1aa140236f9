/*
 * ActionItem turns a parameterless delegate into an action with two observable properties:
 * IsStartable, which owning classes set internally, and a private State that Start switches around
 * the delegate call. Both raise their change event only when the value really changes. The
 * subclasses add nothing but an interface for pump, vent, lid lift energize and lid lift release,
 * so all of them behave the same.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using Rendario.Common.Quantities;
namespace Rendario.Applications.SAL.Vacuum
{
    public class ActionItem : IsAvailableDefault, IAction
    {
        private bool isStartable;
        private Action start;
        public event EventHandler<EventArgs<bool>> IsStartableChanged;

        public ActionItem(Action start)
        {
            if (null == start)
            {
                throw new ArgumentNullException("start cannot be null");
            }

            this.start = start;
            // Set through the field, so no StateChanged is raised during construction.
            state = ActionState.NotReadyToStart;
        }

        public bool IsStartable
        { 
            get { return isStartable; }
            // Only code in this assembly decides startability; subscribers are told the new value
            // through IsStartableChanged.
            internal set 
            {
                if (value != isStartable)
                {
                    this.isStartable = value;
                    // Copying the handler first means that an unsubscribe happening between the
                    // null check and the call cannot make the call go to null.
                    EventHandler<EventArgs<bool>> localIsStartableChanged = IsStartableChanged;
                    if (null != localIsStartableChanged)
                    {
                        localIsStartableChanged(this, new EventArgs<bool>(this.isStartable));
                    }
                }
            }
        }

        /// <summary>
        /// Does not check IsStartable. It runs the delegate synchronously, so State reads
        /// ActionRunning for the whole call and then returns to NotReadyToStart; if the delegate
        /// throws, the second assignment is skipped and State stays ActionRunning.
        /// </summary>
        public void Start()
        {
            State = ActionState.ActionRunning;
            start();
            State = ActionState.NotReadyToStart;
        }
        private ActionState state;
        public event EventHandler<EventArgs<ActionState>> StateChanged;

        /// <summary>
        /// the state of the action (idle, active, ...)
        /// </summary>
        private ActionState State
        {
            get { return state; }
            set
            {
                // Assigning the current value raises nothing, so a Start after a failed run that
                // left State at ActionRunning raises no Running notice.
                if (state != value)
                {
                    state = value;
                    EventHandler<EventArgs<ActionState>> localStateChanged = StateChanged;
                    if (null != localStateChanged)
                    {
                        localStateChanged(this, new EventArgs<ActionState>(state));
                    }
                }
            }
        }
    }

    public class PumpAction : ActionItem, IPump
    {
        public PumpAction(Action start) : base(start)
        { }
    }

    public class VentAction : ActionItem, IVent
    {
        public VentAction(Action start)
            : base(start)
        { }
    }

    public class LidLiftEnergize : ActionItem, ILidLiftEnergize
    {
        public LidLiftEnergize(Action start)
            : base(start)
        { }
    }

    public class LidLiftRelease : ActionItem, ILidLiftRelease
    {
        public LidLiftRelease(Action start)
            : base(start)
        { }
    }
}
