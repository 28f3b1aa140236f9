/*
 * Adds a write-only TargetValueNoDegauss to the generic float control item. It sends a
 * Quantity-typed target synchronously to the object model through INoDegaussControlItemFloat,
 * converting it to double with the Quantity cast. A COMException becomes a SALException that is
 * logged before it is thrown.
 */
using Common;
using Rendario.Common.Quantities;
using System.Runtime.InteropServices;
using xTInstrument;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItemFloatNoDegauss<T> : ObjectModelControlItemFloat<T>
        where T : Quantity, new()
    {
        public ObjectModelControlItemFloatNoDegauss(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }

        public T TargetValueNoDegauss
        {
            set
            {
                // Logged before the call, so a failed write still appears in the log.
                LogObjectModelMethodCall("SetTargetValueNoDegauss", value.ToString());
                try
                {
                    ((INoDegaussControlItemFloat)OMObject).SetTargetValueNoDegauss((double)(Quantity)value, enCallType.enSynchronous);
                }
                catch (COMException ex)
                {
                    // Puts the COM message into the text and keeps the COMException as the inner
                    // exception.
                    var salException = new SALException(string.Format("Cannot set the targed value of: {0} without degaussing. The error occurred was: {1}", GetType().Name, ex.Message), ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }
    }
}
