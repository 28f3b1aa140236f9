/*
 * Adapts HAL PIA scan-device callbacks to BigSnapshot. OnStatusChanged is the only callback
 * forwarded: it passes the status as an integer to UpdatePiaEvent, with two zero arguments. Every
 * other interface member has an empty body, so raster, pattern, progress and mode notifications
 * are dropped. No lock is taken here, so forwarding runs on the thread that raises the event.
 */
using HalPIABrickLib;

namespace BigSnapshotCommon
{
    /// <summary>
    /// Implementation of Event Client 
    /// </summary>
    /// <remarks>
    /// note that only Event 'OnStatusChanged' is handled, others are dummy
    /// </remarks> 
    internal class HalPiaScanEventClient: IHalScanDeviceUpdateHandler03
    {
        /// <summary>
        /// Set once in the constructor and never replaced. If a null BigSnapshot is passed in, the
        /// first status event throws NullReferenceException.
        /// </summary>
        private BigSnapshot SnapshotObject;
        private int _sourceId;

        public HalPiaScanEventClient(BigSnapshot inspector, int sourceId)
        {
            SnapshotObject = inspector;
            _sourceId = sourceId;
        }

        #region == IHalScanControlEventClient Members ==

        public void OnActiveOutputChanged(int nOutputNumber)
        {
            // not handled on this level
        }

        public void OnScanModeChanged(HalPIABrickLib.HalImgDevice03ScanMode enMode)
        {
            // not handled on this level
        }

        public void OnStatusChanged(tagHalImgDevice03Status enStatus)
        {
            // The enum is cast to its underlying integer, so BigSnapshot receives the raw status
            // value. The two trailing zeros fill arguments that a status change has no value for.
            SnapshotObject.UpdatePiaEvent((int)enStatus, 0, 0);
        }

        public void SendPropertiesHalPiaScan(int ChannelId, tagHalImgDevice03Status status)
        {
            // not handled on this level
        }

        #endregion
        #region IHalScanDeviceUpdateHandler03 Members

        /// <summary>
        /// This and the members below satisfy IHalScanDeviceUpdateHandler03 only. Each callback
        /// returns immediately, so nothing reaches BigSnapshot.
        /// </summary>
        public void OnActualStatusChanged(tagHalImgDevice03ActualStatus enActualStatus)
        {
        }

        public void OnScanControlBitsChanged(int scanControlBits)
        {
        }

        public void OnFlyTimeCorrectionChanged(tagHalImgDevice03FlyTimeCorrectionParameters vFlyTimeCorrectionParameters)
        {
        }

        public void OnRasterParametersChanged(tagHalImgDevice03RasterParameters vRasterParameters)
        {
        }

        public void OnRasterRepeatNumberChanged(int nRepeatNumber)
        {
        }

        public void OnRasterTimeChanged(double dFrameTime, double dLineTime)
        {
        }

        public void OnActualRasterTimeChanged(double dFrameTime, double dLineTime)
        {
        }

        public void OnPattennBlockCountChanged(int nBlockCount)
        {
        }

        public void OnPatternBlockChanged(int nBlockIndex)
        {
        }

        public void OnPatternOffsetChanged(int nBlockIndex, int lXoffset, int lYoffset)
        {
        }

        public void OnPatternRepeatNumberChanged(int nBlockIndex, int nRepeatNumber)
        {
        }

        /// <summary>
        /// Progress reports, including the Send variant below, are discarded here. Snapshot
        /// progress is therefore not tracked through this client.
        /// </summary>
        public void OnProgressChanged(int iteration, double progress, int patternIndex, int patternIteration, double patternProgress)
        {
        }

        public void SendHalPiaProgressChanged(int iteration, double progress, int patternIndex, int patternIteration, double patternProgress)
        {
        }

        public void OnPatternStarted(int nBlockIndex)
        {
        }

        #endregion
    }
}
