/*
 * Adds to a quantity-typed float control item a write-only target that is set without degaussing.
 * The setter logs the value and converts the quantity to a double through Quantity. It then makes
 * a synchronous object model call through the INoDegaussControlItemFloat interface and turns a
 * COMException into a SALException that it logs before throwing.
 */
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItemFloatNoDegauss<T> : ObjectModelControlItemFloat<T>
         where T : Quantity, new()
    {
        public ObjectModelControlItemFloatNoDegauss(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public T TargetValueNoDegauss
        {
            set
            {
                // Logs before the call, so failed attempts are still recorded.
                LogObjectModelMethodCall("SetTargetValueNoDegauss", value.ToString());
                try
                {
                    ((Rendario.XT.Instrument.gen.INoDegaussControlItemFloat)OMObject).SetTargetValueNoDegauss((double)(Quantity)value, Rendario.XT.Common.gen.enCallType.ctSynchronous);
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    var salException = new SALException(String.Format("Cannot set the targed value of: {0} without degaussing. The error occurred was: {1}", GetType().Name, comException.Message), comException);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }
    }
}
