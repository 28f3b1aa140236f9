using System;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Class capable of turning metrology mode on and off for the beam column.
    /// </summary>
    class MetrologyModeControlOffline : IMetrologyModeControl
    {
        #region Private Variables
        /// <summary>Metrology mode of the beam column.</summary>
        private bool targetValue;

        /// <summary>Auto metrology modes.</summary>
        private readonly ElectronBeamAutoBeamMode autoMetrologyMode;
        #endregion

        #region Constructors and Destructor

        /// <summary>Default constructor.</summary>
        public MetrologyModeControlOffline()
        {
            // Despite its field name, this is an ElectronBeamAutoBeamMode built with no session
            // and named "AutoMetrologyMode".
            this.autoMetrologyMode = new ElectronBeamAutoBeamMode(null, "AutoMetrologyMode");
        }

        #endregion

        #region Implementation of IIsAvailable Interface

        /// <summary>
        /// Gives information on whether the automatic mode is available.
        /// </summary>
        public virtual bool IsAvailable
        {
            get { return true; }
        }

        #endregion

        #region Implementation of IWritableTargetValue Interface

        /// <inheritdoc />
        public bool TargetValue
        {
            get
            {
                return targetValue;
            }
            // The value is only stored; no change event is raised.
            set
            {
                targetValue = value;
            }
        }

        /// <summary>
        /// The explicit interface member has its own store, separate from targetValue, so the two
        /// TargetValue views can disagree.
        /// </summary>
        bool IWritableTargetValue<bool>.TargetValue
        {
            get;
            set;
        }

        /// <inheritdoc />
        public event System.EventHandler<Rendario.EventArgs<bool>> TargetValueChanged;

        /// <summary>Notifies subscribers that the TargetValue has changed.</summary>
        protected void OnTargetValueChanged(Rendario.EventArgs<bool> e)
        {
            // The handler is copied before invoking so a concurrent unsubscribe cannot cause a
            // null call.
            EventHandler<Rendario.EventArgs<bool>> tempEvent = this.TargetValueChanged;
            if (tempEvent != null)
            {
                tempEvent(this, e);
            }
        }

        /// <inheritdoc />
        public bool IsControllable
        { get { return true; } }

        /// <inheritdoc />
        public event EventHandler<EventArgs<bool>> ControllableChanged;

        /// <summary>Notifies subscribers that the Controllable has changed.</summary>
        protected void OnControllableChanged(EventArgs<bool> e)
        {
            EventHandler<EventArgs<bool>> tempEvent = this.ControllableChanged;
            if (tempEvent != null)
            {
                tempEvent(this, e);
            }
        }

        /// <summary>
        /// Class for obtaining information about which auto metrology mode is active.
        /// </summary>
        public IElectronBeamAutoBeamMode AutoMetrologyMode
        { get { return autoMetrologyMode; } }

        #endregion
    }
}
