/*
 * Groups optional devices, here only the slicer. The constructor creates the slicer once from the
 * "Instrument.Options.Slicer" object-model name, and the Slicer property then exposes it.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.OptionalDevices
{
    /// <summary>
    /// Class represents function group for optional devices (missing on standard microscope).
    /// </summary>
    [SalLoggerDescriptor(new string[] { "Configuration", "SessionInfo" })]
    public class OptionalDevicesFunctionGroup : FunctionGroup, IOptionalDevices
    {
        public const string slicerObjectModelName = "Instrument.Options.Slicer";

        private ISlicer slicer;

        public OptionalDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            slicer = CreateSlicer(sessionInfo);
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Real PFIB Slicer
        /// </summary>
        public ISlicer Slicer => slicer;

        /// <summary>
        /// Creates slicer
        /// </summary>
        /// <returns>Instance of ISlicer</returns>
        protected ISlicer CreateSlicer(ISessionInformation sessionInfo)
        {
            // Any exception while creating the slicer is logged and turned into a null result, so
            // Slicer holds null instead of the constructor throwing when the device cannot be
            // created. Callers must test Slicer for null before using it.
            try
            {
                slicer = SalLogger.Create<Slicer, ISlicer>(sessionInfo, slicerObjectModelName);
                return slicer;
            }
            catch (System.Exception e)
            {
                SalLogger.Log("Slicer not available: " + e);
                return null;
            }
        }
    }
}
