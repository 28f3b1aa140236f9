namespace Rendario.Applications.SAL.Beams
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;

    /// <summary>The om object instrument info.</summary>
    internal class OMObjectInstrumentInfo : ObjectModelObject
    {
        /// <summary>Initializes a new instance of the <see cref="OMObjectInstrumentInfo"/> class.</summary>
        /// <param name="sessionInfo">The session info.</param>
        public OMObjectInstrumentInfo(ISessionInformation sessionInfo)
            : base(sessionInfo, "Instrument.Service.InstrumentInfo")
        {
        }

        /// <summary>Gets the ion final lens from the instrument info.</summary>
        internal string IonFinalLens
        {
            get
            {
                // Every read logs the value and then reads the lens name from the object model
                // again.
                var instrumentInfoObject = (IInstrumentInfo)this.OMObject;
                this.LogObjectModelMethodCall("InstrumentInfo IonFinalLens: " + instrumentInfoObject.IonFinalLens);
                return instrumentInfoObject.IonFinalLens;
            }
        }
    }
}
