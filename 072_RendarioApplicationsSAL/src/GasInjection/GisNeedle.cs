/*
 * Represents one GIS needle. State changes from its object model needle are re-raised as this
 * object's StateChanged event. Insert and Retract go through the shared GisNeedleControl, which
 * takes the common lock, calls back into DoInsert or DoRetract, waits the configured delay and
 * then checks State. Controller errors are wrapped, logged and rethrown.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Metadata;
    using System;

    internal class GisNeedle : IGisNeedle, IGisNeedleInternal
    {
        private OMObjectGisNeedle gisNeedleObject;
        private GisNeedleControl gisNeedleControl;

        public event EventHandler<EventArgs<NeedleState>> StateChanged;

        public GisNeedle(GisNeedleControl needleControl, SessionInformation sessionInfo, string objectModelName)
        {
            this.gisNeedleControl = needleControl;
            this.gisNeedleObject = new OMObjectGisNeedle(sessionInfo, objectModelName);
            this.gisNeedleObject.OnStateChanged += new EventHandler<EventArgs<NeedleState>>(this.GisNeedleObjectOnOnStateChanged);
        }

        private void GisNeedleObjectOnOnStateChanged(object sender, EventArgs<NeedleState> eventArgs)
        {
            // Raised with this needle as sender and a new args object carrying the same state.
            // Nothing happens when there are no subscribers.
            this.StateChanged?.Invoke(this, new EventArgs<NeedleState>(eventArgs.Data));
        }

        public void Insert()
        {
            try
            {
                // Passing this lets the controller call DoInsert and read State while it holds its
                // lock.
                this.gisNeedleControl.InsertNeedle(this);
            }
            catch (Exception ex)
            {
                SALGasInjectionException sendException = new SALGasInjectionException("Cannot insert GIS needle", ex);
                SalLogger.LogException(sendException, "");
                throw sendException;
            }
        }

        public void Retract()
        {
            try
            {
                this.gisNeedleControl.RetractNeedle(this);
            }
            catch (Exception ex)
            {
                SALGasInjectionException sendException = new SALGasInjectionException("Cannot retract GIS needle", ex);
                SalLogger.LogException(sendException, "");
                throw sendException;
            }
        }

        public NeedleState State
        {
            get
            {
                return this.gisNeedleObject.GetState();
            }
        }

        /// <summary>
        /// Called by the controller. The result says whether the object model accepted the command,
        /// which decides whether the controller waits and verifies.
        /// </summary>
        public bool DoInsert()
        {
            return this.gisNeedleObject.Insert();
        }

        public bool DoRetract()
        {
            return this.gisNeedleObject.Retract();
        }

        public bool IsInserted()
        {
            return this.State == NeedleState.Inserted;
        }

        public bool IsRetracted()
        {
            return this.State == NeedleState.Retracted;
        }

        /// <summary>
        /// Always false, so GisNeedleControl.InsertNeedleToPosition does nothing for this needle.
        /// </summary>
        public bool DoInsertToPosition(string position)
        {
            return false;
        }
    }
}
