/*
 * Reads and writes scan synchronization settings of an object-model item through
 * IScanSynchronization: the sync mode, the burst count and whether triggering is enabled. Two
 * switch-based converters translate sync modes in both directions, mapping the four external and
 * internal values one to one, and any other value throws SALBeamsException. Burst count and
 * trigger flag pass through without conversion, logging or exception translation. Every member
 * casts the object-model item afresh.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Class OMObjectScanSynchronization. To see object model structure.
    /// Instrument.Beams.Ion.ScanSynchronization
    /// Instrument.Beams.Electron.ScanSynchronization
    /// </summary>
	internal class OMScanSynchronization : ObjectModelObject
    {
        #region Constructors/Destructor/releated methods

        public OMScanSynchronization(ISessionInformation sessionInfo, string scanSynchronizationObjectName) :
            base(sessionInfo, scanSynchronizationObjectName)
        {
        }
        #endregion

        #region Methods/Functions
        /// <summary>
        /// Maps an object-model sync mode to the SAL enum, so ssmInternalSync2 becomes
        /// InternalSync2; an unmapped value throws instead of falling back to a default.
        /// </summary>
        static private ScanSyncMode ConvertToScanMode(Rendario.XT.Instrument.gen.ScanSyncMode enScanSyncMode)
        {
            ScanSyncMode result;

            switch (enScanSyncMode)
            {
                case Rendario.XT.Instrument.gen.ScanSyncMode.ssmExternalSync1:
                    result = ScanSyncMode.ExternalSync1;
                    break;
                case Rendario.XT.Instrument.gen.ScanSyncMode.ssmExternalSync2:
                    result = ScanSyncMode.ExternalSync2;
                    break;
                case Rendario.XT.Instrument.gen.ScanSyncMode.ssmInternalSync1:
                    result = ScanSyncMode.InternalSync1;
                    break;
                case Rendario.XT.Instrument.gen.ScanSyncMode.ssmInternalSync2:
                    result = ScanSyncMode.InternalSync2;
                    break;
                default:
                    // This logic is not expected to be run, but it is left here to avoid compilation errors,
                    // in the unlikely case that the API return an unexpected code by COM interop
                    throw new SALBeamsException(string.Format("Unsupported ScansyncMode '{0}'",
                                                               enScanSyncMode.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Reverse of ConvertToScanMode. Both switches must stay in step when a mode is added,
        /// because a value handled in only one direction makes the other direction throw.
        /// </summary>
        static private Rendario.XT.Instrument.gen.ScanSyncMode ConvertFromScanMode(ScanSyncMode scanSyncMode)
        {
            Rendario.XT.Instrument.gen.ScanSyncMode result;

            switch (scanSyncMode)
            {
                case ScanSyncMode.ExternalSync1:
                    result = Rendario.XT.Instrument.gen.ScanSyncMode.ssmExternalSync1;
                    break;
                case ScanSyncMode.ExternalSync2:
                    result = Rendario.XT.Instrument.gen.ScanSyncMode.ssmExternalSync2;
                    break;
                case ScanSyncMode.InternalSync1:
                    result = Rendario.XT.Instrument.gen.ScanSyncMode.ssmInternalSync1;
                    break;
                case ScanSyncMode.InternalSync2:
                    result = Rendario.XT.Instrument.gen.ScanSyncMode.ssmInternalSync2;
                    break;
                default:
                    // This logic is not expected to be run, but it is left here to avoid compilation errors,
                    // in the unlikely case that the API return an unexpected code by COM interop.
                    throw new SALBeamsException(string.Format("Unsupported ScansyncMode '{0}'",
                                                               scanSyncMode.ToString()));
            }
            return result;
        }

        public ScanSyncMode GetSyncMode()
        {
            // Reads the current mode and converts it, so an unknown mode coming from the object
            // model surfaces as SALBeamsException.
            var result = ((Rendario.XT.Instrument.gen.IScanSynchronization)OMObject).SyncMode;
            return ConvertToScanMode(result);
        }

        /// <summary>
        /// Converts before writing, so an unsupported value throws before the object model is
        /// touched.
        /// </summary>
        public void SetSyncMode(ScanSyncMode scanSyncMode)
        {
            ((Rendario.XT.Instrument.gen.IScanSynchronization)OMObject).SyncMode = ConvertFromScanMode(scanSyncMode);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unsigned, so negative counts cannot be expressed; the value reaches the object model
        /// unchanged in both directions.
        /// </summary>
        public uint BurstCount
        {
            get
            {
                return ((Rendario.XT.Instrument.gen.IScanSynchronization)OMObject).BurstCount;
            }
            set
            {
                ((Rendario.XT.Instrument.gen.IScanSynchronization)OMObject).BurstCount = value;
            }
        }

        /// <summary>
        /// Direct read and write of the trigger flag, with COM errors reaching the caller
        /// untranslated.
        /// </summary>
        public bool TriggerEnabled
        {
            get
            {
                return ((Rendario.XT.Instrument.gen.IScanSynchronization)OMObject).TriggerEnabled;
            }
            set
            {
                ((Rendario.XT.Instrument.gen.IScanSynchronization)OMObject).TriggerEnabled = value;
            }
        }
        #endregion
    }
}
