/*
 * Controls UC mode by delegating availability, value and controllability to an
 * OMObjectUCModeControl built on the parent name together with the electron beam. It also holds an
 * auto beam mode object at the parent name plus ".AutoBeamMode", created through SalLogger.Create.
 * Writes to the target value are refused with NotSupportedException when the control object
 * reports it is not controllable.
 */
using System;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SalXt;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class UCModeControl : IUCModeControl
    {
        const string electronAutoBeamModeControlObjectModelName = "AutoBeamMode";

        private readonly IElectronBeamAutoBeamMode electronAutoBeamMode;

        private OMObjectUCModeControl electronBeamModeControlObject;

        public UCModeControl(ISessionInformation sessionInfo, string objectModelObjectName, ElectronBeam electronBeam)
        {
            // The control object gets the parent name itself, not a child name, together with the
            // ElectronBeam passed to this constructor.
            electronBeamModeControlObject = new OMObjectUCModeControl(sessionInfo, objectModelObjectName, electronBeam);

            // For a parent name "P", the auto beam mode object is addressed as "P.AutoBeamMode".
            var electronAutoBeamModeObject = string.Format("{0}.{1}", objectModelObjectName, electronAutoBeamModeControlObjectModelName);
            electronAutoBeamMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(new object[] { sessionInfo, electronAutoBeamModeObject });
        }

        /// <summary>
        /// The property is virtual, so a subclass may report availability differently from the
        /// control object.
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
                // A false IsControllable throws before the control object's target is touched.
                if (electronBeamModeControlObject.IsControllable == false)
                {
                    throw new NotSupportedException("UC Mode is not controllable on this system. Cannot directly change value.");
                }

                electronBeamModeControlObject.TargetValue = value;
            }
        }

        public event EventHandler<Rendario.EventArgs<bool>> TargetValueChanged;
        protected void OnTargetValueChanged(Rendario.EventArgs<bool> e)
        {
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = TargetValueChanged;
            if (handler != null)
                handler(this, e);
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

        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged;
        protected void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            var handler = ControllableChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
