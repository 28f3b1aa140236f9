/*
 * Wraps the object-model scanning item: scan resolution and color depth, raster definition, image
 * unit conversion, restart, and a resolution-changed event. Width, height and depth always travel
 * together through one GetResolution or SetResolution call on IScanning, so the single-value
 * helpers read or rewrite the whole triple. Unit conversion casts the same object to
 * IImageUnitConversions.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Wrapper class of OmObjectBeamScanning
    /// </summary>
    internal class OMObjectBeamScanning : ObjectModelObject
    {

        #region Constructors/Destructor/releated methods

        public OMObjectBeamScanning(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        #endregion

        #region Methods/Functions
        public void SetResolution(ScanResolution sr, int colorDepth)
        {
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).SetResolution(sr.Width, sr.Height, colorDepth);
            // The log entry is written only after SetResolution returns, so a call that throws
            // leaves no log.
            LogObjectModelMethodCall("Value", sr.ToString());
        }

        /// <summary>
        /// Restarts actively scanning process of the scan system.
        /// Does nothing if he scan is stopped
        /// </summary>
        public void RestartScan()
        {
            // Any exception, not only COMException, is rewrapped as SALBeamsException.
            try
            {
                ((XT.Instrument.gen.IScanning)OMObject).RestartScan();
            }
            catch (Exception ex)
            {

                throw new SALBeamsException(string.Format("Cannot do RestartScan"), ex);
            }
        }

        public void SetColorDepth(int depth)
        {
            Rendario.XT.Instrument.gen.IScanning scanning = (Rendario.XT.Instrument.gen.IScanning)OMObject;
            // Keeps the current width and height and changes only the depth: at 1024 by 768 with
            // depth 16, the call becomes SetResolution(1024, 768, 16).
            ScanResolution sr = GetResolution();
            scanning.SetResolution(sr.Width, sr.Height, depth);
        }
        /// <summary>
        /// Discards the depth, while GetColorDepth makes its own call and keeps only the depth, so
        /// reading both costs two object-model calls.
        /// </summary>
        public ScanResolution GetResolution()
        {
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).GetResolution(out int realWidth, out int realHeight, out _);

            return new ScanResolution(realWidth, realHeight);
        }


        public int GetColorDepth()
        {
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).GetResolution(out _, out _, out int depth);

            return depth;
        }
        #endregion

        #region Properties


        /// <summary>
        /// Scan resolution has changed.
        /// </summary>
        event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        public event EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
        {
            add { scanResolutionChanged += value; }
            remove { scanResolutionChanged -= value; }
        }

        #endregion

        #region Functions

        public double ConvertImageUnit(ImageUnit inputUnit, ImageUnit outputUnit, ImageAxis imageAxis, double inputValue)
        {
            // Passes all four arguments straight through; the object must also implement
            // IImageUnitConversions or the cast throws.
            return ((Rendario.XT.Instrument.gen.IImageUnitConversions)OMObject).ConvertImageUnit(inputUnit, outputUnit, imageAxis, inputValue);
        }

        public ScanRasterDefinition GetRasterDefinition()
        {
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).GetRasterDefinition(
                out double scanWidth, out double scanOffsetX, out double scanOffsetY,
                out int realWidth, out int realHeight, out int depth);

            // Packs the six out values in the order they were read: scan width and the x and y
            // offsets, then width, height and depth.
            var ret = new ScanRasterDefinition(
                   scanWidth, scanOffsetX, scanOffsetY,
                   realWidth, realHeight, depth);

            return ret;
        }

        /// <summary>
        /// Inverse of GetRasterDefinition; width, height and depth are taken from the definition's
        /// Resolution.
        /// </summary>
        public void SetRasterDefinition(ScanRasterDefinition rasterDefinition)
        {
            ((Rendario.XT.Instrument.gen.IScanning)OMObject).SetRasterDefinition(rasterDefinition.ScanWidth,
                                         rasterDefinition.ScanOffsetX,
                                         rasterDefinition.ScanOffsetY,
                                         rasterDefinition.Resolution.Width,
                                         rasterDefinition.Resolution.Height,
                                         rasterDefinition.Resolution.Depth);
        }
        #endregion

        /// <summary>
        /// OnResolutionChanged proxy
        /// </summary>
        /// <param name="Width">The new resolution state</param>
        /// <param name="Height">The new resolution state</param>
        /// <param name="Depth">The new resolution state</param>
        private void OMObjectBeamScanning_OnResolutionChanged(int Width, int Height, int Depth)
        {
            // The new depth is dropped, so subscribers only receive width and height.
            OnScanResolutionChanged(new ScanResolution(Width, Height));
        }

        private void OnScanResolutionChanged(ScanResolution newValue)
        {
            // The delegate is copied to a local before the null check and the invoke.
            EventHandler<ScanResolutionChangedEventArgs> handler = scanResolutionChanged;
            handler?.Invoke(this, new ScanResolutionChangedEventArgs(newValue));
        }
    }
}
