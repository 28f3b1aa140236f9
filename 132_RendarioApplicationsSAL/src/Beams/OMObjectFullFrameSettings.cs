/*
 * Reads and writes the full-frame scan resolution and colour depth through IFullFrameSettings. The
 * instrument treats width, height and depth as one triple, so changing the depth alone reads the
 * current width and height and writes all three back. A resolution change callback turns the
 * triple into a ScanResolution event.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Beams
{
	internal class OMObjectFullFrameSettings : ObjectModelObject
	{
		public OMObjectFullFrameSettings(ISessionInformation sessionInfo, string fullFrameSettingsObjectName)
			: base(sessionInfo, fullFrameSettingsObjectName)
		{
		}

		public void SetResolution(int width, int height, int depth)
		{
			var oMObject = (xTInstrument.IFullFrameSettings)OMObject;
			oMObject.SetResolution(width, height, depth);
		}

		public ScanResolution GetResolution()
		{
			var oMObject = (IFullFrameSettings)OMObject;
			int width;
			int height;
			int depth;
			oMObject.GetResolution(out width, out height, out depth);

			// Depth is dropped because ScanResolution carries only width and height. GetColordepth
			// reads it separately.
			return new ScanResolution(width, height);
		}

		public void SetColorDepth(int depth)
		{
			var oMObject = (IFullFrameSettings)OMObject;
			// Read-modify-write: the instrument's setter needs all three values, so the current
			// width and height are fetched first.
			ScanResolution scanResolution = GetResolution();

			oMObject.SetResolution(scanResolution.Width, scanResolution.Height, depth);
		}

		public int GetColordepth()
		{
			var oMObject = (IFullFrameSettings)OMObject;
			int width;
			int height;
			int depth;
			oMObject.GetResolution(out width, out height, out depth);

			return depth;
		}


		private event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

		/// <summary>
		/// Discards Depth and raises scanResolutionChanged with the new width and height.
		/// </summary>
		private void OMObjectBeamScanning_OnResolutionChanged(int Width, int Height, int Depth)
		{
			this.OnScanResolutionChanged(new ScanResolution(Width, Height));
		}

		private void OnScanResolutionChanged(ScanResolution newValue)
		{
			var changed = this.scanResolutionChanged;
			if (changed != null)
				changed(this, new ScanResolutionChangedEventArgs(newValue));
		}
	}
}
