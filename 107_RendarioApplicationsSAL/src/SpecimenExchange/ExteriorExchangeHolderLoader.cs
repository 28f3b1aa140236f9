/*
 * Simulates the exterior exchange arm loading a holder onto the stage and unloading it back. The
 * constructor hands SimSetLoad and SimSetUnload out as delegates so the creator can drive
 * transfers. The caller is notified through contentChanged whenever the arm presence changes.
 * Stage presence and the exchange state change without calling it.
 */
using Rendario.EventArgs;
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class ExteriorExchangeHolderLoader : IsAvailableWithHint, IExternalExchangeHolderLoader
    {
        #region Properties

        /// <summary>
        /// Runs on every arm presence change; the constructor rejects null, so
        /// HolderOnArmActualValueChanged calls it without a check.
        /// </summary>
        private Action contentChanged;

        public IExternalExchangeState ExternalExchangeState { get => exteriorExchangeState as IExternalExchangeState; }
        public IHolderOnArm HolderOnArm { get => holderOnArm; }
        public IHolderOnStage HolderOnStage { get => holderOnStage; }
        public IHolderInquiry HolderInquiry { get => holderInquiry; }
        public IInitialize Initialize { get => initialize; }

        #endregion

        #region Fields

        private ExteriorExchangeInitialize initialize;
        private HolderInquiry holderInquiry;

        /// <summary>
        /// Arm and stage start Absent and the exchange state starts Idle, the unloaded starting
        /// point that SimSetUnload also returns to.
        /// </summary>
        private HolderOnArm holderOnArm = new HolderOnArm(TransferObjectPresence.Absent);
        private HolderOnStage holderOnStage = new HolderOnStage(TransferObjectPresence.Absent);
        ExternalExchangeState exteriorExchangeState = new ExternalExchangeState(LoadlockExternalExchangeDeviceState.Idle);

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of the <see cref="ExteriorExchangeHolderLoader"/> class.
        /// </summary>
        public ExteriorExchangeHolderLoader(Action contentChanged, out Action simSetLoad, out Action simSetUnload, Action initialize, Action simValidateHolderIDonLL)
        {
            if(contentChanged is null)
            {
                throw new ArgumentNullException("ContentChanged must not be null");
            }

            // The out delegates are bound to this instance's methods, so the caller can trigger
            // simulated load and unload without holding the loader's concrete type.
            simSetLoad = SimSetLoad;
            simSetUnload = SimSetUnload;

            this.contentChanged = contentChanged;
            this.initialize = new ExteriorExchangeInitialize(initialize);
            // The holder validation delegate goes to HolderInquiry, which wraps it in its
            // ValidateIDAtLoadlock action.
            this.holderInquiry = new HolderInquiry(simValidateHolderIDonLL);

            holderOnArm.ActualValueChanged += HolderOnArmActualValueChanged;
        }

        private void HolderOnArmActualValueChanged(object sender, EventArgs<TransferObjectPresence> eventArg)
        {
            contentChanged();
        }

        #endregion

        #region Methods
        internal void SimSetLoad()
        {
            // The stage takes the arm's presence before the arm is cleared; reversed, the stage
            // would copy Absent. Setting TargetValue also sets ActualValue, so with the next line
            // the arm event, and contentChanged, fires twice, each time before the state becomes
            // Pumped.
            holderOnStage.ActualValue = holderOnArm.ActualValue;
            holderOnArm.TargetValue = TransferObjectPresence.Absent;
            holderOnArm.ActualValue = TransferObjectPresence.Absent;
            exteriorExchangeState.ActualValue = LoadlockExternalExchangeDeviceState.Pumped; ;
        }
        internal void SimSetUnload()
        {
            // The arm is filled from the stage before the stage is cleared. contentChanged again
            // fires twice here, while the stage still shows the holder and the state is not yet
            // Idle.
            holderOnArm.TargetValue = holderOnStage.ActualValue;
            holderOnArm.ActualValue = holderOnStage.ActualValue;
            holderOnStage.ActualValue = TransferObjectPresence.Absent;
            exteriorExchangeState.ActualValue = LoadlockExternalExchangeDeviceState.Idle;
        }

        #endregion
    }

}
