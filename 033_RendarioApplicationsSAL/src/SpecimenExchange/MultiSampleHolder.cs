namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;
    using Rendario.XT.Instrument.gen;

    /// <summary>
    /// Class representing a Multi Sample Holder used with this platform
    /// </summary>
    public class MultiSampleHolder : ObjectModelObject, IMultiSampleHolder2
    {
        /// <summary>
        /// Index passed to every IHolderConfig query, so all capability reads are for this holder
        /// only.
        /// </summary>
        private readonly int holderId;
        private const string specimenRadiusObjectModelName = "Instrument.Alignments.Exchange.SpecimenRadius";
        private const string holderUserNameObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.HolderUserName";
        private const string holderSampleListObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.Samples";
        private ISessionInformation savedSessionInfo;

        private readonly IHolderConfig omHolderConfig;


        /// <summary>
        /// Constructs an instance of the MultiSampleHolder.
        /// </summary>
        /// <param name="sessionInfo">SessionInformation.</param>
        /// <param name="omHolderConfig">Om holder com interface.</param>
        /// <param name="holderId">Holder ID.</param>
        public MultiSampleHolder(ISessionInformation sessionInfo, IHolderConfig omHolderConfig, int holderId)
            : base(sessionInfo, holderSampleListObjectModelName)  // HolderSampleList OM Path name used, provides a semantically reliable name
        {
            // Capabilities are read live from this config on each access; nothing is cached.
            this.omHolderConfig = omHolderConfig;
            this.holderId = holderId;
            this.savedSessionInfo = sessionInfo;
        }

        /// <summary>
        /// Gets a value indicating whether this instance of a holder CanFlip samples.
        /// </summary>
        public bool CanFlipSamples
        {
            get { return this.omHolderConfig.get_CanFlipSamples(this.holderId); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance of a holder CanHoldWafer.
        /// </summary>
        public bool CanHoldWafer
        {
            get { return this.omHolderConfig.get_CanHoldWafer(this.holderId); }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            // A new wrapper is created on every read; the path is fixed and ignores holderId.
            get { return SalLogger.Create<HolderUserName, IHolderUserName>(savedSessionInfo, holderUserNameObjectModelName).ActualValue; }
        }

        private IHolder2 OmHolder
        {
            get { return this.GetOMObject<IHolder2>(); }
        }

        public IHolderSampleList HolderSamples
        {
            // Returns a new HolderSampleList on each access, each adding its own subscription to
            // the active-name change and resetting its global actions from the object model.
            get { return SalLogger.Create<HolderSampleList, IHolderSampleList>(savedSessionInfo, this.OmHolder); }
        }
        /// <summary>
        /// Gets the size of the automated load wafer.
        /// </summary>
        /// <value>The size of the automated load wafer.</value>
        public Length WaferSizeForAutomatedLoading
        {
            // Built from the target value of the specimen radius node, not the actual value, and
            // regardless of holderId.
            get { return new Length(SalLogger.Create<global::Common.SAL.MicroscopeImplementation.xt7.SpecimenRadius, ISpecimenRadius>(savedSessionInfo, specimenRadiusObjectModelName).TargetValue); }
        }

        /// <summary>
        /// Holder id
        /// </summary>
        /// <remarks>for readonly operation</remarks>
        public int ID
        {
            get { return this.holderId; }
        }
    }
}
