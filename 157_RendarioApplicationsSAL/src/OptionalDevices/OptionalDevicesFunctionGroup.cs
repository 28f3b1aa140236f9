/*
 * Function group for optional devices, whose only device is the slicer. The constructor builds the
 * slicer through CreateSlicer. If that creation throws, the exception text is logged and Slicer is
 * null, so callers of the property must handle null.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using static Rendario.Applications.SAL.SalLogger;

namespace Rendario.Applications.SAL.OptionalDevices
{
    public class OptionalDevicesFunctionGroup : FunctionGroup, IOptionalDevices
    {
        #region Construction and Initialization
        public OptionalDevicesFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            this.slicer = CreateSlicer(sessionInfo);
        }

        protected override void Initialize() { }
        #endregion Construction and Initialization

        #region IOptionalDevices
        public ISlicer Slicer { get => this.slicer; }
        #endregion IOptionalDevices

        #region Constants
        public const string slicerObjectModelName = "Instrument.Options.Slicer";
        #endregion Constants

        #region Private Fields
        private ISlicer slicer;
        #endregion Private Fields

        #region Protected Methods
        /// <summary>
        /// Assigns the field itself as well as returning it, so the constructor stores the same
        /// value twice. On failure the logged text includes the full exception, and null is
        /// returned.
        /// </summary>
        protected ISlicer CreateSlicer(ISessionInformation sessionInfo)
        {
            try
            {
                this.slicer = Create<Slicer, ISlicer>(sessionInfo, slicerObjectModelName);
                return this.slicer;
            }
            catch (Exception ex)
            { Log($"Slicer not available: {ex}"); }
            return null;
        }
        #endregion Protected Methods
    }
}
