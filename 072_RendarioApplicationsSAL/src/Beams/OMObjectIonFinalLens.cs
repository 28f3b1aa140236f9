namespace Rendario.Applications.SAL.Beams
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>The om object ion final lens.</summary>
    internal class OMObjectIonFinalLens : IIsAvailable
    {
        /// <summary>The _ion final lens.</summary>
        private readonly string ionFinalLens;

        /// <summary>The _is available.</summary>
        private readonly bool isAvailable;

        /// <summary>Initializes a new instance of the <see cref="OMObjectIonFinalLens"/> class.</summary>
        /// <param name="sessionInformation">The session information.</param>
        public OMObjectIonFinalLens(ISessionInformation sessionInformation)
        {
            // Availability and lens name are read once at construction and cached, so later
            // changes on the instrument are not seen.
            var instrumentServiceOmObject = new OMObjectInstrumentInfo(sessionInformation);

            this.isAvailable = instrumentServiceOmObject.IsAvailable;
            this.ionFinalLens = instrumentServiceOmObject.IonFinalLens;
        }

        /// <summary>Gets the ion final lens.</summary>
        public string IonFinalLens
        {
            get
            {
                return this.ionFinalLens;
            }
        }

        /// <summary>Gets a value indicating whether is available.</summary>
        public bool IsAvailable
        {
            get
            {
                return this.isAvailable;
            }
        }
    }
}
