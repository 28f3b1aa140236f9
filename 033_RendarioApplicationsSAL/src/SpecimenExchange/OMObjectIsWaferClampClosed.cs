namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// This class wraps up the object model generated Wafer Clamp is closed parameter and makes
    /// it an IActualValue complient parameter
    /// </summary>
    internal class OMObjectIsWaferClampClosed : ObjectModelParameterBoolean, IActualValue<bool>
    {
        /// <summary>
        /// Initializes a new instance of the OMObjectIsWaferClampClosed class.
        /// </summary>
        /// <param name="sessionInfo">
        /// The session information.
        /// </param>
        /// <param name="objectName">
        /// The OM Path to the WaferClampActuatorIsExtended parameter.
        /// </param>
        public OMObjectIsWaferClampClosed(ISessionInformation sessionInfo,
            string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
