/*
 * Wraps the object model's lens-mode control. Listing the available modes, reading the current
 * mode and setting it all turn any failure into a logged SALBeamsException. The concrete class
 * adds nothing to its base, which holds the object-model wrapper created from the given name.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamLensModeControl : ElectronBeamLensModeControlBase
    {
        public ElectronBeamLensModeControl(ISessionInformation sessionInfo, string objectModelObjectName)
            : base(sessionInfo, objectModelObjectName)
        {
        }
    }

    internal class ElectronBeamLensModeControlBase :
        IElectronBeamLensModeControl, IIsAvailable
    {
        /// <summary>
        /// Created once in the constructor and used by every member.
        /// </summary>
        private OMObjectElectronBeamLensModeControl lensModeControlObject;

        public ElectronBeamLensModeControlBase(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            lensModeControlObject = new OMObjectElectronBeamLensModeControl(sessionInfo, objectModelObjectName);
        }

        public IList<ElectronBeamLensMode> AvailableModes
        {
            get
            {
                // Every exception is wrapped, logged and rethrown, so callers only need to handle
                // SALBeamsException.
                try
                {
                    return lensModeControlObject.GetAvailableModes();
                }
                catch (Exception e)
                {
                    var salException = new SALBeamsException("Cannot get lens modes", e);
                    SalLogger.LogException(salException);
                    throw salException;
                }
            }
        }

        public ElectronBeamLensMode LensMode
        {
            get
            {
                try
                {
                    return lensModeControlObject.GetLensMode();
                }
                catch (Exception e)
                {
                    var salException = new SALBeamsException("Cannot get electron beam lens mode", e);
                    SalLogger.LogException(salException);
                    throw salException;
                }
            }
            set
            {
                try
                {
                    // Failures while setting the mode take the same wrap, log and rethrow path as
                    // the getters.
                    lensModeControlObject.SetLensMode(value);
                }
                catch (Exception e)
                {
                    var salException = new SALBeamsException("Cannot get electron beam lens mode", e);
                    SalLogger.LogException(salException);
                    throw salException;
                }
            }
        }

        /// <summary>
        /// Virtual so a subclass can override it; by default it mirrors the object model's
        /// availability.
        /// </summary>
        public virtual bool IsAvailable
        {
            get { return lensModeControlObject.IsAvailable; }
        }
    }
}
