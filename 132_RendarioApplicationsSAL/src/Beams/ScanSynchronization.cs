namespace Rendario.Applications.SAL.Beams
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Represents the ScanSynchronization subordinate of the beam.
    /// </summary>
    public class ScanSynchronization : IScanSynchronization
    {
        #region Fields

        /// <summary>
        /// The message to provide to exceptions.
        /// </summary>
        private const string NotSupportedMessage = "This is not supported on this version of xT.";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanSynchronization"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="scanSynchronizationObjectName">Name of the scan synchronization object.</param>
        public ScanSynchronization(ISessionInformation sessionInfo, string scanSynchronizationObjectName)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the sync mode.
        /// </summary>
        /// <value>The sync mode.</value>
        /// <exception cref="NotSupportedException">Always.</exception>
        public ScanSyncMode SyncMode
        {
            get
            {
                // Every member throws, so callers must check IsAvailable first and leave these
                // alone when it is false.
                throw new NotSupportedException(ScanSynchronization.NotSupportedMessage);
            }

            set
            {
                // Setting is refused in the same way as reading, so there is no stored value.
                throw new NotSupportedException(ScanSynchronization.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets the burst count.
        /// 0 means infinite bursts.
        /// </summary>
        /// <value>The burst count.</value>
        /// <exception cref="NotSupportedException">Always.</exception>
        public uint BurstCount
        {
            get
            {
                // The meaning of 0 in the summary has no effect here, because every access throws.
                throw new NotSupportedException(ScanSynchronization.NotSupportedMessage);
            }

            set
            {
                // Setting is refused like reading, whatever the value.
                throw new NotSupportedException(ScanSynchronization.NotSupportedMessage);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the internal trigger is enabled.
        /// </summary>
        /// <value>Value indicating if the internal trigger is enabled.</value>
        /// <exception cref="NotSupportedException">Always.</exception>
        public bool TriggerEnabled
        {
            get
            {
                // Reading the trigger flag throws in the same way as the other members.
                throw new NotSupportedException(ScanSynchronization.NotSupportedMessage);
            }

            set
            {
                // Setting the trigger flag throws in the same way.
                throw new NotSupportedException(ScanSynchronization.NotSupportedMessage);
            }
        }
        #endregion Properties

        #region IIsAvailable members.
        /// <summary>
        /// Gets a value indicating whether the feature is available.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        public bool IsAvailable
        {
            // This is always false, which tells callers that every other member will throw.
            get { return false; }
        }
        #endregion

    }
}
