/*
 * Presents the UC mode of an electron beam as a writable boolean. It delegates to an
 * OMObjectUCModeControl built from the object name and the ElectronBeam, and it holds an auto beam
 * mode object at the object name plus ".AutoBeamMode". Availability, controllability and the
 * target value are read from the delegate on each access. A write is refused with
 * NotSupportedException when the delegate is not controllable.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;


namespace Rendario.Applications.SAL.Beams
{
    internal class UCModeControl : IUCModeControl
    {
        public UCModeControl(ISessionInformation sessionInfo, string objectModelObjectName, ElectronBeam electronBeam)
        {
            // The ElectronBeam reference is passed to the delegate, which then answers every
            // IsAvailable, IsControllable and TargetValue call.
            electronBeamModeControlObject = new OMObjectUCModeControl(sessionInfo, objectModelObjectName, electronBeam);
            string electronAutoBeamModePath = string.Format("{0}.{1}", objectModelObjectName, electronAutoBeamModeControlObjectModelName);
            electronAutoBeamMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(sessionInfo, electronAutoBeamModePath);
        }

        private const string electronAutoBeamModeControlObjectModelName = "AutoBeamMode";

        private readonly IElectronBeamAutoBeamMode electronAutoBeamMode;
        private OMObjectUCModeControl electronBeamModeControlObject;

        #region IUCModeControl
        #region IIsAvailable
        /// <summary>
        /// informs you if the current working point can drive the ultracolumn
        /// </summary>
        public virtual bool IsAvailable
        {
            get
            {
                return electronBeamModeControlObject.IsAvailable;
            }
        }
        #endregion

        #region IWritableTargetValue<bool>
        /// <summary>
        /// set the electron beam in UC mode. Exception if not allowed due to instrument configuration
        /// </summary>
        public bool TargetValue
        {
            get
            {
                return electronBeamModeControlObject.TargetValue;
            }
            set
            {
                // Checked before every write. If the delegate is not controllable, the target
                // value stays as it was and the exception below is thrown.
                if (electronBeamModeControlObject.IsControllable)
                {
                    electronBeamModeControlObject.TargetValue = value;
                }
                else
                {

                    throw new NotSupportedException("UC Mode is not controllable on this system. Cannot directly change value.");
                }
            }
        }

        public event EventHandler<Rendario.EventArgs<bool>> TargetValueChanged;

        protected void OnTargetValueChanged(Rendario.EventArgs<bool> e)
        {
            // The local copy stops an unsubscription between the null check and the call from
            // causing a NullReferenceException.
            EventHandler<Rendario.EventArgs<bool>> handler = TargetValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        public IElectronBeamAutoBeamMode ElectronBeamAutoBeamMode
        {
            get { return electronAutoBeamMode; }
        }

        public bool IsControllable
        {
            get
            {
                return electronBeamModeControlObject.IsControllable;
            }

        }

        /// <summary>
        /// Raises ControllableChanged with this control as sender and the given args unchanged;
        /// nothing is raised when there are no subscribers.
        /// </summary>
        protected void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            EventHandler<Rendario.EventArgs<bool>> handler = ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged;
        #endregion
    }
}
