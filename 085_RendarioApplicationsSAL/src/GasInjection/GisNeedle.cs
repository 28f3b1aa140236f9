/*
 * Represents one GIS needle. Insert and Retract go through the shared GisNeedleControl, which
 * serializes moves, waits and verifies the state. The control calls back into this object's Do*
 * methods to move the OMObjectGisNeedle node. State changes from the node are re-raised with this
 * needle as sender. Failures coming from the control are wrapped, logged and rethrown.
 */
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class GisNeedle : IGisNeedle, IGisNeedleInternal
    {
        private OMObjectGisNeedle gisNeedleObject;
        private GisNeedleControl gisNeedleControl;

        public GisNeedle(GisNeedleControl needleControl, SessionInformation sessionInfo, string objectModelName)
        {
            gisNeedleControl = needleControl;
            gisNeedleObject = new OMObjectGisNeedle(sessionInfo, objectModelName);

            gisNeedleObject.OnStateChanged += GisNeedleObjectOnOnStateChanged;
        }

        public event EventHandler<EventArgs<NeedleState>> StateChanged;

        private void GisNeedleObjectOnOnStateChanged(object sender, EventArgs<NeedleState> eventArgs)
        {
            // A new args object carries the same NeedleState, so subscribers see this GisNeedle,
            // not the object-model node, as sender.
            StateChanged?.Invoke(this, new EventArgs<NeedleState>(eventArgs.Data));
        }

        #region IGisNeedle Members

        public void Insert()
        {
            try
            {
                gisNeedleControl.InsertNeedle(this);
            }
            catch (Exception exception)
            {
                var gisException = new SALGasInjectionException("Cannot insert GIS needle", exception);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        public void Retract()
        {
            try
            {
                gisNeedleControl.RetractNeedle(this);
            }
            catch (Exception exception)
            {
                var gisException = new SALGasInjectionException("Cannot retract GIS needle", exception);
                SalLogger.LogException(gisException);
                throw gisException;
            }
        }

        #region IGisNeedleInternal Members

        /// <summary>
        /// Queried from the object model on every read, so back-to-back reads can differ while the
        /// needle moves.
        /// </summary>
        public NeedleState State => gisNeedleObject.GetState();

        /// <summary>
        /// The returned bool tells the control whether to wait and verify; false makes the control
        /// return without waiting or checking.
        /// </summary>
        public bool DoInsert()
        {
            return gisNeedleObject.Insert();
        }

        public bool DoRetract()
        {
            return gisNeedleObject.Retract();
        }

        public bool IsInserted()
        {
            return State == NeedleState.Inserted;
        }

        public bool IsRetracted()
        {
            return State == NeedleState.Retracted;
        }

        /// <summary>
        /// Always false, so GisNeedleControl.InsertNeedleToPosition neither moves this needle nor
        /// waits.
        /// </summary>
        public bool DoInsertToPosition(string position)
        {
            return false;
        }

        #endregion

        #endregion
    }
}
