/*
 * Exposes a voltage-typed float control item and adds an asynchronous setter that turns low-level
 * failures into classified exceptions. Argument and COM errors from issuing the asynchronous write
 * are caught and rethrown as the exception the classifier builds, with a message naming this type.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="ObjectModelControlItemFloat"/>
    /// <seealso cref="IElectronBeamDirectHTValueForConditioning"/>
    class ElectronBeamDirectHTValueForConditioning : ObjectModelControlItemFloat<Voltage>, IElectronBeamDirectHTValueForConditioning
    {
        public ElectronBeamDirectHTValueForConditioning(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }

        /// <summary>
        /// Only failures raised while issuing the ASYNC call reach these handlers. Both handlers
        /// build the same message. When canUseLogicalLimits is set, the classifier may also compare
        /// newValue with LogicalLimits; otherwise it only matches the exception text.
        /// </summary>
        public void SetTargetValueAsync(Voltage newValue)
        {
            try 
            {
                SetTargetValue(newValue, CallType.ASYNC);
            }
            catch (ArgumentException exception)
            {
                string message = String.Format("Cannot set the target value of: {0}.", GetType().Name);
                // The classifier returns an exception object, and the throw expression raises
                // whichever one the condition selects.
                throw canUseLogicalLimits ?
                    ExceptionClassifier.MatchExceptionTextOrCheckBounds(exception, message, newValue, LogicalLimits) :
                    ExceptionClassifier.MatchExceptionText(exception, message);
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                string errorMessage = String.Format("Cannot set the target value of: {0}.", GetType().Name);
                throw canUseLogicalLimits ?
                    ExceptionClassifier.MatchExceptionTextOrCheckBounds(exception, errorMessage, newValue, LogicalLimits) :
                    ExceptionClassifier.MatchExceptionText(exception, errorMessage);
            }
        }
    }
}
