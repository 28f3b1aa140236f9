using System;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Beams
{ 
    /// <summary>
    /// UC Mode Control.
    /// </summary>
    class UCModeControlOffline : IUCModeControl
    {
        #region Private Variables
        /// <summary>UC mode of the beam column.</summary>
        private bool targetValue;

        /// <summary>UC beam mode's for the electron beam.</summary>
        private readonly ElectronBeamAutoBeamMode electronBeamAutoBeamMode;
        #endregion

        #region Constructors and Destructor

        /// <summary>Default constructor.</summary>
        public UCModeControlOffline()
        {
            // The auto beam mode child is given no session, only the name "AutoBeamMode".
            this.electronBeamAutoBeamMode = new ElectronBeamAutoBeamMode(null, "AutoBeamMode");
        }

        #endregion

        #region IIsAvailable Interface Implementation

        /// <summary>
        /// Gives information on whether the object is available.
        /// </summary>
        public virtual bool IsAvailable
        {
            get { return true; }
        }

        #endregion

        #region IWritableTargetValue Interface Implementation

        /// <inheritdoc />
        public bool TargetValue
        {
            get
            {
                return targetValue;
            }
            // The setter only stores the value; it raises neither TargetValueChanged nor
            // ControllableChanged.
            set
            {
                targetValue = value;
            }
        }

        /// <summary>
        /// The explicit interface member has its own store, so a value set through
        /// IWritableTargetValue&lt;bool&gt; is not seen through the public TargetValue, and the
        /// reverse also holds.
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
            // The handler is copied before the null check so an unsubscribe in between cannot
            // cause a null call.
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
        /// Class for obtaining information about whether UC mode is on for the electron beam.
        /// </summary>
        public IElectronBeamAutoBeamMode ElectronBeamAutoBeamMode
        { get { return electronBeamAutoBeamMode; } }

        #endregion
    }
}
