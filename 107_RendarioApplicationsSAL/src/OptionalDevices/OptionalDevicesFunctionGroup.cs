/*
 * Builds the optional-device group for one session and exposes its slicer. The constructor calls
 * CreateSlicer, which asks SalLogger.Create for a Slicer from the session and the fixed
 * object-model name. If creation throws, the error is logged and Slicer stays null, so callers
 * must null-check it.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.OptionalDevices
{
    public class OptionalDevicesFunctionGroup : FunctionGroup, IOptionalDevices
    {
        public const string slicerObjectModelName = "Instrument.Options.Slicer";
        private ISlicer slicer;

        public OptionalDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            slicer = CreateSlicer(sessionInfo);
        }
        
        public ISlicer Slicer
        {
            get { return slicer; }
        }

        protected ISlicer CreateSlicer(ISessionInformation sessionInfo)
        {
            try
            {
                slicer = SalLogger.Create<Slicer, ISlicer>(new object[] { sessionInfo, slicerObjectModelName });
                return slicer;
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the whole group still constructs when the
                // slicer cannot be created.
                SalLogger.Log("Slicer not available: " + e);
                return null;
            }

        }

    }
}
