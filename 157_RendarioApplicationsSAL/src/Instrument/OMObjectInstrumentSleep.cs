/*
 * Sleep action on the object model. Sleep casts the model object to the common action interface,
 * logs the call and starts it. The constructor is internal, so instances are created inside this
 * assembly, as OperatingStateControl does.
 */
using Rendario.Applications.SAL.Infrastructure;
using XTC = Rendario.XT.Common.gen;
namespace Rendario.Applications.SAL.Instrument
{
    public class OMObjectInstrumentSleep : ObjectModelAction, ISleep
    {
        #region Methods
        internal OMObjectInstrumentSleep(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        internal void Sleep()
        {
            XTC.IAction action = (XTC.IAction)OMObject;
            LogObjectModelMethodCall("Sleep");
            action.Start();
        }
        #endregion Methods
    }
}
