/*
 * Wraps an OMObjectUCModeControl for the given electron beam and adds an auto beam mode object.
 * Availability, controllability and the target value are read from the wrapped control. The target
 * value can be written only while that control is controllable. The constructor subscribes to
 * nothing, so this class's events are raised only through its protected On methods.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.EventArgs;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL
{
    class UCModeControl : IUCModeControl
    {
        private const string electronAutoBeamModeControlObjectModelName = "AutoBeamMode";

        private readonly IElectronBeamAutoBeamMode electronAutoBeamMode;
        private OMObjectUCModeControl electronBeamModeControlObject;

        public UCModeControl(ISessionInformation sessionInfo, string objectModelObjectName, ElectronBeam electronBeam)
        {
            // The electron beam is passed through to the wrapped control along with the object
            // model name.
            this.electronBeamModeControlObject = new OMObjectUCModeControl(sessionInfo, objectModelObjectName, electronBeam);

            // For objectModelObjectName "Beam", the auto beam mode object is created as
            // "Beam.AutoBeamMode".
            var autoBeamOmName = string.Format("{0}.{1}", objectModelObjectName, electronAutoBeamModeControlObjectModelName);
            electronAutoBeamMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(sessionInfo, autoBeamOmName);
        }

        public virtual bool IsAvailable
        {
            get { return electronBeamModeControlObject.IsAvailable; }
        }

        public bool TargetValue
        {
            get
            {
                return electronBeamModeControlObject.TargetValue;
            }

            set
            {
                // Writing while the control is not controllable throws NotSupportedException
                // instead of silently doing nothing.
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

        public event EventHandler<EventArgs<bool>> TargetValueChanged;
        protected void OnTargetValueChanged(EventArgs<bool> e)
        {
            // The local copy keeps the null check and the call on the same delegate even if a
            // handler unsubscribes in between.
            var handler = TargetValueChanged;
            if (handler != null) handler(this, e);
        }

        public IElectronBeamAutoBeamMode ElectronBeamAutoBeamMode
        {
            get { return this.electronAutoBeamMode; }
        }

        public bool IsControllable
        {
            get { return electronBeamModeControlObject.IsControllable; }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged;
        protected void OnControllableChanged(EventArgs<bool> e)
        {
            // Raised only when OnControllableChanged is called, since no wrapped event is
            // forwarded here.
            var handler = ControllableChanged;
            if (handler != null) handler(this, e);
        }
    }
}
