/*
 * Wraps an OMObjectUCModeControl built from the session, the object name and the electron beam. It
 * exposes that object's value, availability and controllability, and creates an AutoBeamMode item
 * under the same object name. Writing TargetValue is passed through only when the wrapped object
 * is controllable; otherwise it throws NotSupportedException. The two change events fire only when
 * the protected On methods are called.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class UCModeControl : IUCModeControl
    {
        private const string electronAutoBeamModeControlObjectModelName = "AutoBeamMode";

        public UCModeControl(ISessionInformation sessionInfo, string objectModelObjectName,
            ElectronBeam electronBeam)
        {
            electronBeamModeControlObject = new OMObjectUCModeControl(sessionInfo,
                objectModelObjectName, electronBeam);

            // Example: for the object name "A.B" the auto mode item is "A.B.AutoBeamMode".
            string autoModeName = string.Format("{0}.{1}", objectModelObjectName,
                electronAutoBeamModeControlObjectModelName);
            electronAutoBeamMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(
                sessionInfo, autoModeName);
        }

        private readonly IElectronBeamAutoBeamMode electronAutoBeamMode;

        private OMObjectUCModeControl electronBeamModeControlObject;



        /// <summary>
        /// Availability follows the wrapped control object only, not the auto mode item. The
        /// property is virtual, so a derived type can change this rule.
        /// </summary>
        public virtual bool IsAvailable
        {
            get
            {
                return electronBeamModeControlObject.IsAvailable;
            }
        }


        public bool TargetValue
        {
            get
            {
                return electronBeamModeControlObject.TargetValue;
            }
            set
            {
                // Controllability is checked on every write, so if it changes at run time, the
                // next write follows the new state.
                if (electronBeamModeControlObject.IsControllable)
                {
                    electronBeamModeControlObject.TargetValue = value;
                }
                else
                {
                    throw new System.NotSupportedException(
                        "UC Mode is not controllable on this system. Cannot directly change value.");
                }
            }
        }


        public event System.EventHandler<Rendario.EventArgs<bool>> TargetValueChanged;

        protected void OnTargetValueChanged(Rendario.EventArgs<bool> e)
        {
            // Copying the delegate to a local before the null check means a concurrent unsubscribe
            // cannot null it between the check and the call.
            System.EventHandler<Rendario.EventArgs<bool>> handler = TargetValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        public IElectronBeamAutoBeamMode ElectronBeamAutoBeamMode
        {
            get
            {
                return electronAutoBeamMode;
            }
        }


        public bool IsControllable
        {
            get
            {
                return electronBeamModeControlObject.IsControllable;
            }
        }


        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        protected void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            // Uses the same local-copy pattern as OnTargetValueChanged, for the same reason.
            System.EventHandler<Rendario.EventArgs<bool>> handler = this.ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
