/*
 * Wake action on the object model. Wake casts the underlying model object to the common action
 * interface, logs the call, then starts the action.
 */
using Rendario.Applications.SAL.Infrastructure;
using XTC = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Instrument
{
    class OMObjectInstrumentWake : ObjectModelAction, IWake
    {
        #region Constructor
        public OMObjectInstrumentWake(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion Constructor

        #region IWake Members
        public void Wake()
        {
            // A non-null model object that is not an action makes this cast throw
            // InvalidCastException before anything is logged.
            XTC.IAction action = (XTC.IAction)OMObject;
            LogObjectModelMethodCall("Wake");
            action.Start();
        }
        #endregion IWake Members
    }
}
