namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;

    /// <summary>
    /// Represents a specific sample that may be loaded into an instrument.
    /// </summary>
    public class HolderSample : IHolderSample
    {
        /// <summary>
        /// Identity of the sample; it is compared against the object model's active specimen type
        /// ID string to decide IsActive.
        /// </summary>
        private string name;
        private readonly ISpecimenTypeID specimenTypeID;
        private readonly ISampleTracking tracking;

        /// <summary>
        /// Both paths are fixed, so every HolderSample reads the same loadlock holder nodes
        /// whatever its name.
        /// </summary>
        private const string sampleTrackingObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SampleTracking";
        private const string specimenTypeIDObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";

        public HolderSample(SessionInformation sessionInfo, string name)
        {
            this.name = name;
            this.tracking = SalLogger.Create<SampleTracking, ISampleTracking>(sessionInfo, sampleTrackingObjectModelName);
            this.specimenTypeID = SalLogger.Create<SpecimenTypeID, ISpecimenTypeID>(sessionInfo, specimenTypeIDObjectModelName);
        }

        /// <summary>
        /// Readonly The sample tracking type available on an instrument
        /// </summary>
        /// <exception cref="SALException">If this is not the active sample or the OM sample tracking type is corrupt</exception>
        public SampleTrackingType SampleTrackingType
        {
            get
            {
                // Tracking type is only reported for the active sample; any other sample throws.
                if (this.IsActive)
                {
                    if (this.tracking != null)
                    {
                        // Matching is exact and case-sensitive; any other string, including null,
                        // falls through to the exception below.
                        switch (this.tracking.ActualValue)
                        {
                            case "Wafer":
                                return SampleTrackingType.Wafer;
                            case "Lamela":
                                return SampleTrackingType.Lamela;
                            case "None":
                                return SampleTrackingType.NoSampleTracking;
                        }
                    }
                    throw new SALException("sample tracking type provided by the OM was not recognized");
                }
                throw new SALException("This is not the active sample, so sample tracking is not available");
            }
        }

        /// <summary>
        /// Get the name of the sample
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets is this sample active (selected)
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Plain string equality: a null name matches only a null actual value, and
                // differences in case make the sample inactive.
                if (this.name == this.specimenTypeID.ActualValue)
                    return true;

                return false;
            }
        }
    }
}
