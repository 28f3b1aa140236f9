using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Stubbed implementations of control items.
    /// See i2S interface control specification for a full definition of these classes
    /// </summary>
    internal class BrightFieldIsOn : ObjectModelControlItemBoolean, IBrightFieldIsOn
    {
        #region class functions

        /// <summary>
        /// On/off switch for the bright field detector, kept separate from the BrightField value
        /// item.
        /// </summary>
        public BrightFieldIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
