using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// MagGis needle
    /// </summary>
    internal class GisNeedle : IGisNeedle
    {
        private GisNeedleControl gisNeedleControl;


        /// <summary>
        /// GIS needle state changed event
        /// </summary>
        public event EventHandler<EventArgs<NeedleState>> StateChanged;

        /// <summary>
        /// A needle starts out retracted until Insert or Retract is called.
        /// </summary>
        private NeedleState localState = NeedleState.Retracted;
        private NeedleState LocalState
        {
            get { return localState; }
            // Every assignment raises StateChanged, even when the value is the same as before.
            set
            {
                localState = value;

                // Handlers run synchronously on the calling thread, at the end of a successful
                // Insert or Retract.
                StateChanged?.Invoke(this, new EventArgs<NeedleState>(localState));
            }
        }

        /// <summary>
        /// Initialize a new instance of GIS needle
        /// </summary>
        /// <param name="needleControl">GIS needle control object</param>
        /// <param name="sessionInfo">Session information</param>
        /// <param name="objectModelName">Object model name</param>
        public GisNeedle(GisNeedleControl needleControl, SessionInformation sessionInfo, string objectModelName)
        {
            gisNeedleControl = needleControl;
        }

        #region IGisNeedle - Methods
        /// <summary>
        /// Insert GIS needle
        /// </summary>
        public void Insert()
        {
            // The control call is wrapped so any failure reaches callers as a
            // SALGasInjectionException, after it has been logged.
            try
            {
                gisNeedleControl.InsertNeedle(this);
            }
            catch (Exception ex)
            {
                SALGasInjectionException gisException = new SALGasInjectionException("Cannot insert GIS needle", ex);
                SalLogger.LogException(gisException);
                throw gisException;
            }
            LocalState = NeedleState.Inserted;
        }

        /// <summary>
        /// Retract GIS needle
        /// </summary>
        public void Retract()
        {
            try
            {
                gisNeedleControl.RetractNeedle(this);
            }
            catch (Exception ex)
            {
                SALGasInjectionException gisException = new SALGasInjectionException("Cannot retract GIS needle", ex);
                SalLogger.LogException(gisException);
                throw gisException;
            }
            LocalState = NeedleState.Retracted;
        }

        #endregion

        #region IGisNeedle - Properties

        /// <summary>
        /// Needle state
        /// The possible state is defined in GIS SAL layer
        /// </summary>
        public NeedleState State
        {
            get
            {
                return LocalState;
            }
        }

        /// <summary>
        /// Always reports success and does not change the needle state.
        /// </summary>
        public bool DoInsert()
        {
            return true;
        }
        public bool DoRetract()
        {
            return true;
        }

        /// <summary>
        /// Determines wether the needle is inserted
        /// </summary>
        /// <returns><c>true</c> if the needle is inserted, <c>false</c> otherwise</returns>
        public bool IsInserted()
        {
            return (this.State == NeedleState.Inserted);
        }

        /// <summary>
        /// Determines wether the needle is retracted
        /// </summary>
        /// <returns><c>true</c> if the needle is retracted, <c>false</c> otherwise</returns>
        public bool IsRetracted()
        {
            return (this.State == NeedleState.Retracted);
        }
        #endregion
    }
}
