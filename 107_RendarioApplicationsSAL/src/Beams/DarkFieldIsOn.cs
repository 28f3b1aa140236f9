using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Stubbed implementations of control items.
    /// See i2S interface control specification for a full definition of these classes
    /// </summary>
    internal class DarkFieldIsOn : ObjectModelControlItemBoolean, IDarkFieldIsOn
    {
        #region class functions

        /// <summary>
        /// On/off switch for the dark field detector, kept separate from the DarkField value item.
        /// </summary>
        public DarkFieldIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
