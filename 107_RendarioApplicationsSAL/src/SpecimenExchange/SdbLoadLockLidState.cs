using System;
using Rendario.EventArgs;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The loadlock lid state simulation implementation.
    /// </summary>    
    public class SdbLoadLockLidState : ISdbLoadLockLidState
    {
        #region Properties

        /// <summary>
        /// Never set inside this class, so it stays false at its default.
        /// </summary>
        public bool IsAvailable { get; private set; }
        /// <summary>
        /// Starts as "Unknown" and is writable by anyone; writing it does not raise
        /// LidStateChanged.
        /// </summary>
        public string LidState { get; set; } = "Unknown";
        public string[] AvailableHolders { get; private set; } = new string[] { };

        #endregion

        #region Events

        /// <summary>
        /// Nothing in this class raises this event.
        /// </summary>
        public event EventHandler<EventArgs<string>> LidStateChanged;

        #endregion

        #region Constructor and Bootup

        /// <summary>
        /// Create a new instance of the <see cref="SdbLoadLockLidState"/> class.
        /// </summary>
        public SdbLoadLockLidState(ISessionInformation sessionInfo, string objectName)
        {
        }

        #endregion
    }
}
