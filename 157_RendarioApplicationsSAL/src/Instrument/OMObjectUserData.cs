/*
 * Gives get/set access to two key-value stores, user data and system user data, on the fixed
 * Instrument.Service.UserData model object. Each call casts the model object to the user-data
 * interface and forwards the name and value unchanged. InstrumentFunctionGroup checks IsAvailable
 * before calling any of them.
 */
using Rendario.Applications.SAL.Infrastructure;
using XTI = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Instrument
{
    class OMObjectUserData : ObjectModelObject
    {
        public OMObjectUserData(ISessionInformation sessionInfo)
            : base(sessionInfo, "Instrument.Service.UserData")
        { }
        public void SetUserData(string itemName, object value)
        {
            ((XTI.IUserData)OMObject).SetUserData(itemName, value);
        }

        public object GetUserData(string itemName)
        {
            return ((XTI.IUserData)OMObject).GetUserData(itemName);
        }

        public void SetSystemUserData(string itemName, object value)
        {
            ((XTI.IUserData)OMObject).SetSystemUserData(itemName, value);
        }

        public object GetSystemUserData(string itemName)
        {
            return ((XTI.IUserData)OMObject).GetSystemUserData(itemName);
        }
    }
}
