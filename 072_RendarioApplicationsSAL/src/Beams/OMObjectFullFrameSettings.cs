namespace Rendario.Applications.SAL.Beams
{
	using Rendario.Applications.SAL.Infrastructure;
	using Rendario.XT.Instrument.gen;
	using ScanResolution = Rendario.Applications.SAL.ScanResolution;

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
	internal class OMObjectFullFrameSettings : ObjectModelObject
	{
		#region Constructor, Destructor

		public OMObjectFullFrameSettings(ISessionInformation sessionInfo, string fullFrameSettingsObjectName)
		: base(sessionInfo, fullFrameSettingsObjectName)
		{
		}

		#endregion

        /// <summary>
        /// Width, height and depth are always sent together; the object model has no separate call
        /// for any one of them.
        /// </summary>
        public void SetResolution(int width, int height, int depth)
        {			
			var settings = (IFullFrameSettings)OMObject;	

			settings.SetResolution(width, height, depth);
		}

		public ScanResolution GetResolution()
		{            
			int width, height, depth;
			
			var settings = (IFullFrameSettings)OMObject;	
			
			settings.GetResolution(out width, out height, out depth);

			// Depth is dropped here; GetColordepth reads it separately.
			return new ScanResolution(width, height);
		}

        /// <summary>
        /// Reads the current resolution first so that only the depth changes.
        /// </summary>
        public void SetColorDepth(int depth)
        {			
			var settings = (IFullFrameSettings)OMObject;
			var resolution = this.GetResolution();			
			
			settings.SetResolution(resolution.Width, resolution.Height, depth);
		}

        public int GetColordepth()
        {
            int width, height, depth;
			
			var settings = (IFullFrameSettings)OMObject;
			
			settings.GetResolution(out width, out height, out depth);
			
			return depth;
		}


        #region Events

        private event System.EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

        public event System.EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
        {
            add { scanResolutionChanged += value; }
            remove { scanResolutionChanged -= value; }
        }


        /// <summary>Called when the resolution changes.</summary>
        /// <param name="Width">The width.</param>
        /// <param name="Height">The height.</param>
        /// <param name="Depth">The depth.</param>
        private void OMObjectBeamScanning_OnResolutionChanged(int Width, int Height, int Depth)
        {
            // Depth is not forwarded in the event, so a change to depth alone is reported with the
            // same width and height.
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
        #endregion
    }
}
