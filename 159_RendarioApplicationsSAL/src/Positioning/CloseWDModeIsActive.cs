using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// The implementation for the <see cref="ICloseWDModeIsActive"/> interface.
    /// </summary>
    internal class CloseWDModeIsActive : ObjectModelParameterBoolean, ICloseWDModeIsActive
    {
        #region Constructor
        /// <summary>
        /// A plain boolean object model parameter; all reading and writing are handled by the base
        /// class.
        /// </summary>
        public CloseWDModeIsActive(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
