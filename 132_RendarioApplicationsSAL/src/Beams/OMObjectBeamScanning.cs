/*
 * Wraps the instrument's scanning interface. Resolution and color depth are set and read through
 * one call that carries width, height and depth together. Resolution-change notifications are
 * raised as ScanResolution events that leave out depth.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamScanning : ObjectModelObject
    {
        public OMObjectBeamScanning(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #region IScanning implementation

        public void SetResolution(ScanResolution sr, int colorDepth)
        {
            ((xTInstrument.IScanning)OMObject).SetResolution(sr.Width, sr.Height, colorDepth);
            // Logged after the call, so a set that fails is not logged.
            LogObjectModelMethodCall("Value", sr.ToString());
        }

        public void RestartScan()
        {
            try
            {
                ((xTInstrument.IScanning)OMObject).RestartScan();
            }
            catch (Exception ex)
            {
                // Unlike the other members, this turns any exception into SALBeamsException, not
                // only COM ones.
                throw new SALBeamsException(string.Format("{0}{1}", "Cannot do RestartScan", string.Empty), ex);
            }
        }

        public void SetColorDepth(int depth)
        {
            var resObject = (xTInstrument.IScanning)OMObject;
            // Depth cannot be set on its own: the current width and height are read first and
            // written back with the new depth, in two separate instrument calls.
            var res = GetResolution();

            resObject.SetResolution(res.Width, res.Height, depth);
        }

        public ScanResolution GetResolution()
        {
            int width;
            int height;
            int depth;

            ((xTInstrument.IScanning)OMObject).GetResolution(out width, out height, out depth);

            // Depth is read but left out; GetColorDepth returns it instead.
            return new ScanResolution(width, height);
        }

        public int GetColorDepth()
        {
            int width;
            int height;
            int depth;

            ((xTInstrument.IScanning)OMObject).GetResolution(out width, out height, out depth);

            return depth;
        }

        event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        #endregion

        void OMObjectBeamScanning_OnResolutionChanged(int Width, int Height, int Depth)
        {
            // The depth reported by the instrument is not part of the event.
            OnScanResolutionChanged(new ScanResolution(Width, Height));
        }

        private void OnScanResolutionChanged(ScanResolution newValue)
        {
            var scanResolutionChangedHandle = scanResolutionChanged;
            if (scanResolutionChangedHandle != null)
            {
                scanResolutionChangedHandle(this, new ScanResolutionChangedEventArgs(newValue));
            }
        }
    }
}
