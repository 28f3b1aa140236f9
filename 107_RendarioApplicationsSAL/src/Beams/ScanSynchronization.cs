/*
 * Keeps scan synchronization settings in memory for the offline client. Sync mode, burst count and
 * trigger flag are plain fields that each property reads and writes directly, with no checks or
 * change events. The constructor ignores its session and object name, so the fields start at their
 * type defaults.
 */
using Rendario.Common;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    public class ScanSynchronization : IScanSynchronization
    {
        private  Rendario.Applications.SAL.ScanSyncMode syncMode;
        private uint burstCount;
        private bool triggerEnabled;

        public  ScanSynchronization(ISessionInformation sessionInfo, string scanSynchronizationObjectName)
        {
        }

        /// <inheritdoc/>
        public ScanSyncMode SyncMode
        {
            get
            {
                return this.syncMode;
            }

            set
            {
                this.syncMode = value;
            }
        }

        /// <inheritdoc/>
        public uint BurstCount
        {
            get
            {
                return this.burstCount;
            }

            set
            {
                // Any uint is stored as given, including 0.
                this.burstCount = value;
            }
        }

        /// <inheritdoc/>
        public bool TriggerEnabled
        {
            get
            {
                return this.triggerEnabled;
            }

            set
            {
                this.triggerEnabled = value;
            }
        }


        #region Implementation - IIsAvailable

        /// <inheritdoc/>
        public bool IsAvailable
        {
            get
            {
                // Availability does not depend on any of the stored settings.
                return true;
            }
        }
        #endregion
    }
}
