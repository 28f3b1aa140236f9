using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// The implementation for the <see cref="ISafeStageMoves"/> interface.
    /// </summary>
    internal class SafeStageMoves : ObjectModelParameterBoolean, ISafeStageMoves
    {
        #region Constructor
        /// <summary>
        /// A plain boolean object model parameter; its value is exposed through
        /// PositioningOptions.SafeStageMoves.
        /// </summary>
        public SafeStageMoves(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion
    }
}
