namespace Rendario.Applications.SAL.Beams
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;
    using ScanResolution = Rendario.Applications.SAL.ScanResolution;
    using System.Windows;
    using System;

    /// <summary>
    /// This is the proxy object class for the corresponding object model object.
    /// </summary>
    /// <remarks>
    ///  It is strongly recommended that the shared Object Model Object wrapper classes are used to access the System's
    ///  object model. If this is not possible because there is not yet a corresponding shared wrapper class, then the source
    ///  control must locked down while access to the object model is added to these classes.
    ///  Any additional object model access for this object must be added here.
    ///  If these is not a corresponding object model object made available in Instrument.gen then the system generator tool must be updated.
    /// </remarks>
    internal partial class OMReducedAreaScanSettings : ObjectModelObject
    {
        #region Methods

        public OMReducedAreaScanSettings(ISessionInformation sessionInfo, string reducedAreaScanObjectName)
            : base(sessionInfo, reducedAreaScanObjectName)
        {
        }

        public void SetArea(Point topLeftLocation, Size size)
        {
            var settings = (IReducedAreaSettings)OMObject;

            // Both edges are offset by half a pixel; the width and height are added after the
            // offset, so the size is kept.
            double x1 = topLeftLocation.X + 0.5; // (+/- 0.5 pixel) Fix for infinite negative shift in Y scan axis. JIRA-487
            double x2 = x1 + size.Width;
            // Y is negated for the vertical flip. For example, top left (10, 20) with size 100 x
            // 50 gives x 10.5 to 110.5 and y -19.5 to 30.5.
            double y1 = -topLeftLocation.Y + 0.5; // Vertical flip is (0,0) is top left corner) (+/- 0.5 pixel) Fix for infinite negative shift in Y scan axis. JIRA-487
            double y2 = y1 + size.Height;

            var msg = string.Format("x1={0} y1={1} x2={2} y2={3}", x1, y1, x2, y2);

            this.LogObjectModelMethodCall("SetPosition", msg);
            // The object model takes the coordinates in the order x1, x2, y1, y2, not as corner
            // points.
            settings.SetPosition(x1, x2, y1, y2);
            // Waits briefly after the position is set before returning.
            Sleeping.Sleep(0, 69);
        }

        public void SetArea(Rect area)
        {
            var settings = (IReducedAreaSettings)OMObject;

            var msg = string.Format("x1={0} y1={1} x2={2} y2={3}", area.Left, area.Top, area.Right, area.Bottom);

            this.LogObjectModelMethodCall("SetPosition", msg);
            // The rectangle is passed straight through in percentage units, with no half-pixel
            // offset or Y flip.
            settings.SetPosition(area.Left, area.Right, area.Top, area.Bottom);
        }

        public void GetArea(out double left, out double right, out double top, out double bottom)
        {
            var settings = (IReducedAreaSettings)OMObject;
            settings.GetPosition(out left, out right, out top, out bottom);
        }

        public void SetResolution(int width, int height, int depth)
        {
            var settings = (IReducedAreaSettings)OMObject;
            settings.SetResolution(width, height, depth);
        }

        /// <summary>
        /// Reads the current width and height first, because the object model sets resolution and
        /// depth only together.
        /// </summary>
        public void SetColorDepth(int depth)
        {
            var settings = (IReducedAreaSettings)OMObject;
            var resolution = this.GetResolution();

            settings.SetResolution(resolution.Width, resolution.Height, depth);
        }

        public ScanResolution GetResolution()
        {
            int width, height, depth;

            var settings = (IReducedAreaSettings)OMObject;
            settings.GetResolution(out width, out height, out depth);

            return new ScanResolution(width, height);
        }

        public int GetColordepth()
        {
            int width, height, depth;

            var settings = (IReducedAreaSettings)OMObject;
            settings.GetResolution(out width, out height, out depth);

            return depth;
        }
        
        #endregion

        #region Events

        private event EventHandler<ScanAreaPositionChangedEventArgs> scanAreaPositionChanged;

        public event EventHandler<ScanAreaPositionChangedEventArgs> ScanAreaPositionChanged
        {
            add { scanAreaPositionChanged += value; }
            remove { scanAreaPositionChanged -= value; }
        }

        private event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        public event EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
        {
            add { scanResolutionChanged += value; }
            remove { scanResolutionChanged -= value; }
        }


        private void OMObjectBeamScanning_OnResolutionChanged(int Width, int Height, int Depth)
        {
            this.OnScanResolutionChanged(new ScanResolution(Width, Height));
        }

        /// <summary>Raises the scan resolution changed event.</summary>
        /// <param name="newValue">The new value.</param>
        private void OnScanResolutionChanged(ScanResolution newValue)
        {
            var handler = this.scanResolutionChanged;
            if (handler != null)
            {
                handler(this, new ScanResolutionChangedEventArgs(newValue));
            }
        }

        /// <summary>Called when [position changed].</summary>
        /// <param name="Left">The left.</param>
        /// <param name="Right">The right.</param>
        /// <param name="Top">The top.</param>
        /// <param name="Bottom">The bottom.</param>
        private void OMObjectBeamScanning_OnPositionChanged(double Left, double Right, double Top, double Bottom)
        {
            // Converts the edge coordinates into an origin plus width and height.
            double width = Right - Left;
            double height = Bottom - Top;

            this.OnScanAreaPositionChanged(new Common.Quantities.RectDouble(Left, Top, width, height));
        }

        /// <summary>Called when the scan area changes.</summary>
        /// <param name="newValue">New value in percentage.</param>
        private void OnScanAreaPositionChanged(Common.Quantities.RectDouble newValue)
        {
            var handler = this.scanAreaPositionChanged;
            if (handler != null)
            {
                handler(this, new ScanAreaPositionChangedEventArgs(newValue));
            }
        }
        #endregion
    }
}
