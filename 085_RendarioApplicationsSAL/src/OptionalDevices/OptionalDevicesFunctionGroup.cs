using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.OptionalDevices
{
    /*CMDOCU<
    Summary: Provides access to the different Optional Devices possible configurations.
    SummaryDetail: Access to the optional devices the Slicer.
    UsageNote: All optional devices may not be present, please use specific optional device ".IsAvailable" function to check the availability situation.
    SeeAlso: Slicer
    CMDOCU>*/

    /// <summary>
    /// Gives access to the optional devices that may be installed in the microscope.
    /// An optional device is not always present, the "IsAvailable" function of the specific
    /// optional device can be utilize to check this.
    /// </summary>
    public class OptionalDevicesFunctionGroup : FunctionGroup, IOptionalDevices
    {
        /// <summary>
        /// This is the object-model path for the slicer. Its sub-objects append ".Feed", ".Knife"
        /// and ".EnableReplacementMode" to it.
        /// </summary>
        public const string slicerObjectModelName = "Instrument.Options.Slicer";

        private ISlicer slicer;

        public OptionalDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo)
        {
            // If creation fails, this is null, and the Slicer property then returns null.
            slicer = CreateSlicer(sessionInfo);       
        }

        protected override void Initialize()
        {
      
        }

        /*CMDOCU<
            PropertyName:                     Slicer
            PropertyType:                     ISlicer
            PropertyGetDescription:           Gives access to the MicroSample Slicer object.
            PropertySetDescription:           n/a
            ReturnDescription:                The Slicer object.
        CMDOCU>*/
        public ISlicer Slicer
        {
            get
            {
                return slicer;
            }
        }

        protected ISlicer CreateSlicer(ISessionInformation sessionInfo)
        {
            try
            {
                // The field is assigned here as well as by the constructor, so both hold the same
                // instance.
                slicer = Rendario.Applications.SAL.SalLogger.Create<Slicer, ISlicer>(sessionInfo, slicerObjectModelName);
                return slicer;
            }
            catch (System.Exception e)
            {
                // Any exception is logged and turned into a null slicer; construction of the
                // function group never fails because of the slicer.
                Rendario.Applications.SAL.SalLogger.Log("Slicer not available: " + e?.ToString());
                return null;
            }
        }
    }
}
