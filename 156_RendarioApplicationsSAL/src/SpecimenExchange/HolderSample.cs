namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System.Runtime.Remoting.Messaging;
    using Infrastructure;

    /// <summary>
    /// Implements the service interface <see cref="IHolderSample"/>.
    /// </summary>
    public class HolderSample : IHolderSample
    {
        /// <summary>
        /// Fixed object model paths tie every HolderSample to the loadlock exchange device's
        /// holder, whatever name is passed in.
        /// </summary>
        private const string sampleTrackingObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SampleTracking";
        private const string specimenTypeIDObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";
        private string name;
        private ISpecimenTypeID specimenTypeID;
        private ISampleTracking tracking;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="HolderSample"/> class.
        /// </summary>
        /// <param name="sessionInfo">Session information</param>
        /// <param name="name">Name of the connection point.</param>
        public HolderSample(SessionInformation sessionInfo , string name)
        {
            this.name = name;
            this.tracking = Rendario.Applications.SAL.SalLogger.Create<Rendario.Applications.SAL.SpecimenExchange.SampleTracking, ISampleTracking>(sessionInfo, sampleTrackingObjectModelName);
            this.specimenTypeID = Rendario.Applications.SAL.SalLogger.Create<Rendario.Applications.SAL.SpecimenExchange.SpecimenTypeID, ISpecimenTypeID>(sessionInfo, specimenTypeIDObjectModelName);
        }

        /// <summary>
        /// Gets sample tracking type used for the full load or unload operation.
        /// </summary>
        public SampleTrackingType SampleTrackingType
        {
            get
            {
                // Tracking is only reported for the active sample; any other sample throws instead
                // of returning None.
                if (IsActive)
                {
                    // Matching is by exact, case-sensitive string; a null tracking object or null
                    // value falls to default and throws.
                    switch (tracking?.ActualValue)
                    {
                        case "Wafer":  
                            return SampleTrackingType.Wafer;
                        // "Lamela" is matched as spelled; any other spelling from the object model
                        // is rejected.
                        case "Lamela":  
                            return SampleTrackingType.Lamela;
                        case "None":  
                            return SampleTrackingType.None;
                        default:  
                            throw new Infrastructure.SALException("sample tracking type provided by the OM was not recognized");
                    }
                }

                else
                {
                    throw new Infrastructure.SALException("This is not the active sample, so sample tracking is not available");
                }
            }
        }


        /// <summary>
        /// Gets the name of this HolderSample.
        /// </summary>
        public string Name => this.name;
        
        /// <summary>
        /// Gets a value indicating whether this instance is the Active Holder
        /// </summary>
        public bool IsActive
        {
            get
            {
                // A sample is active when its name equals the specimen type ID currently reported
                // by the object model, compared by exact string.
                if (name == specimenTypeID.ActualValue) return true;
                return false;
            }
        }
    }
}
