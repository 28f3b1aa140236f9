/*
 * Refines the wafer sense reading with a second boolean validity parameter: while that parameter
 * is false, every reading converts to NotPresent; otherwise the inherited conversion applies.
 * Subscription to the validity parameter is added after the base subscription and removed after
 * the base unsubscription. A change in validity re-runs the value-changed handler with the current
 * sensor value, so the reported state is recomputed even though the sensor itself did not change.
 */
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The wafer stage sense wafer.
    /// </summary>
    internal class SenseWaferStage : SenseWaferElement, ISenseWaferStage
    {
        /// <summary>
        /// Read on every conversion; its own ActualValueChanged event drives recomputation.
        /// </summary>
        private readonly Rendario.Applications.SAL.Infrastructure.ObjectModelParameterBoolean senseValid;

        public SenseWaferStage(Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo, string objectName, string objectNameValid) :
            base(sessionInfo, objectName)
        {
            this.senseValid = new Rendario.Applications.SAL.Infrastructure.ObjectModelParameterBoolean(sessionInfo, objectNameValid);
        }

        protected override SenseState Convert(bool value)
        {
            if (this.senseValid.ActualValue)
            {
                return base.Convert(value);
            }
            else
            {
                return SenseState.NotPresent; // view it as not present as we won't be able to use the stage any ways if it is not valid.
            }
        }

        protected override void InternalSubscribe()
        {
            base.InternalSubscribe();
            this.senseValid.ActualValueChanged += this.SenseValidActualValueChanged;
        }

        protected override void InternalUnsubscribe()
        {
            base.InternalUnsubscribe();
            this.senseValid.ActualValueChanged -= this.SenseValidActualValueChanged;
        }

        protected void SenseValidActualValueChanged(object sender, Rendario.EventArgs<bool> e)
        {
            // Reads the current raw value from the underlying object instead of using e, because
            // here only the validity flag changed.
            this.ObjectModelParameter_OnValueChanged(((IParameterBoolean)this.OMObject).Value);
        }
    }
}
