using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// The implementation for the <see cref="IZTiltSafetyMapEnabled"/> interface.
    /// </summary>
    internal class ZTiltSafetyMapEnabled : ObjectModelParameterBoolean, IZTiltSafetyMapEnabled
    {
        #region Constructor
        /// <summary>
        /// A plain boolean object model parameter exposed through
        /// PositioningOptions.ZTiltSafetyMapEnabled.
        /// </summary>
        public ZTiltSafetyMapEnabled(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
