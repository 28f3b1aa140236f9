using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Provides the ability to control the autoconditioning functionality of the FEG cathode, when targeting a high voltage level directly.
    /// </summary>
    class ElectronBeamDirectHTValueForConditioning : ObjectModelControlItemFloat<Voltage>, IElectronBeamDirectHTValueForConditioning
    {
        public ElectronBeamDirectHTValueForConditioning(ISessionInformation sessionInfo, String objectName)
            : base(sessionInfo, objectName)
        {}

        #region Additional members and methods

        /// <summary>
        /// Special implementation for setting the target voltage with immediate return.
        /// <para>This also handles special exceptions from the OM (even though it's not usual practice to introduce new overloads in the SAL, this might be considered a bug-fix since some controllers do return the same exceptions for standard functions).</para>
        /// </summary>
        /// <param name="newValue">New target voltage to target.</param>
        /// <exception cref="ArgumentException">Invalid argument for object model call.</exception>
        /// <exception cref="InvalidOperationException">Can not set target voltage for an unspecified reason.</exception>
        public void SetTargetValueAsync(Voltage newValue)
        {
            // The asynchronous call returns immediately. Only errors raised while the call is
            // submitted are caught here.
            try
            {
                SetTargetValue(newValue, CallType.Asynch);
            }
            catch (ArgumentException ae)
            {
                string genericMessage = $"Cannot set the target value of: {GetType().Name}.";
                // When logical limits can be used, the exception is classified by its text or by
                // checking newValue against the limits. Otherwise only the text is matched. The
                // classified exception is thrown in place of the original.
                throw canUseLogicalLimits ?
                    ExceptionClassifier.MatchExceptionTextOrCheckBounds(ae, genericMessage, newValue, LogicalLimits) :
                    ExceptionClassifier.MatchExceptionText(ae, genericMessage);
            }
            catch (COMException ce)
            {
                string genericMessage = $"Cannot set the target value of: {GetType().Name}.";
                // COMException is handled the same way, because some controllers report the same
                // faults as COM errors.
                throw canUseLogicalLimits ?
                    ExceptionClassifier.MatchExceptionTextOrCheckBounds(ce, genericMessage, newValue, LogicalLimits) :
                    ExceptionClassifier.MatchExceptionText(ce, genericMessage);
            }
        }
        #endregion
    }
}
