using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Common.SAL.MicroscopeImplementation.xt7
{
    /// <summary>
    /// Implementations of <see cref="ICrossoverSettings"/> type.
    /// </summary>
    public class CrossoverSettings : ObjectModelObject, ICrossoverSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrossoverSettings"/> class.
        /// </summary>
        /// <param name="sessionInfo">SAL session information</param>
        /// <param name="objectName">Name of the instantiated object.</param>
        public CrossoverSettings(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// See <see cref="ICrossoverSettings.Dwell"/> for more information
        /// </summary>
        public double Dwell
        {
            // Plain auto-property: assigning a value stores it locally and raises no notification.
            get; set;
        }

        /// <summary>
        /// See <see cref="ICrossoverSettings.Resolution"/> for more information
        /// </summary>
        public CrossoverScanResolution Resolution
        {
            // Holds the scan resolution locally; nothing here validates it or passes it on to the
            // microscope.
            get; set;
        }
    }
}
