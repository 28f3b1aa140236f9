/*
 * Drives the reduced-area scan node through IReducedAreaSettings. The area can be set from a point
 * and size, which is shifted and flipped before sending, or from a Rect passed through unchanged.
 * It is read back as four edges. Resolution and colour depth are stored as one triple, so changing
 * the depth alone needs a read-modify-write. Callbacks for resolution and position changes are
 * converted into ScanResolution and RectDouble events.
 */
using System;
using System.Windows;
using Rendario.Common.Quantities;
using xTInstrument;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	internal class OMReducedAreaScanSettings : ObjectModelObject
	{
		public OMReducedAreaScanSettings(ISessionInformation sessionInfo, string reducedAreaScanObjectName)
			: base(sessionInfo, reducedAreaScanObjectName)
		{
		}

		public void SetArea(Point topLeftLocation, Size size)
		{
			var omObject = (IReducedAreaSettings)OMObject;
			// Both axes are shifted by 0.5 and Y is negated first. Example: top-left (-0.25, 0.25)
			// and size (0.5, 0.5) give left 0.25, right 0.75, top -0.25+0.5 = 0.25, bottom 0.75.
			double left = topLeftLocation.X + 0.5;
			double right = left + size.Width;

			double top = -topLeftLocation.Y + 0.5;
			double bottom = top + size.Height;

			string parameters = string.Format("x1={0} y1={1} x2={2} y2={3}", left, top, right, bottom);
			LogObjectModelMethodCall("SetPosition", parameters);
			// The instrument takes left, right, top, bottom, which differs from the x1 y1 x2 y2
			// order in the log text.
			omObject.SetPosition(left, right, top, bottom);

			//Reduced area scan gets applied to control engine with a delay
			//Workaround this issue by adding a delay
			Sleeping.Sleep(0, 69);
		}

		/// <summary>
		/// Edges are sent as-is, with no offset, no Y negation and no delay, unlike the
		/// point-and-size overload.
		/// </summary>
		public void SetArea(Rect area)
		{
			var omObject = (IReducedAreaSettings)OMObject;
			string parameters = string.Format("x1={0} y1={1} x2={2} y2={3}", area.Left, area.Top, area.Right, area.Bottom);
			LogObjectModelMethodCall("SetPosition", parameters);
			omObject.SetPosition(area.Left, area.Right, area.Top, area.Bottom);
		}

		public void GetArea(out double left, out double right, out double top, out double bottom)
		{
			var omObject = (IReducedAreaSettings)OMObject;
			omObject.GetPosition(out left, out right, out top, out bottom);
		}

		public void SetResolution(int width, int height, int depth)
		{
			var omObject = (IReducedAreaSettings)OMObject;
			omObject.SetResolution(width, height, depth);
		}

		public void SetColorDepth(int depth)
		{
			var omObject = (IReducedAreaSettings)OMObject;
			ScanResolution scanResolution = GetResolution();

			// The current width and height are re-read so only the depth changes.
			omObject.SetResolution(scanResolution.Width, scanResolution.Height, depth);
		}

		public ScanResolution GetResolution()
		{
			var omObject = (IReducedAreaSettings)OMObject;
			int width;
			int height;
			int depth;
			omObject.GetResolution(out width, out height, out depth);

			return new ScanResolution(width, height);
		}

		public int GetColordepth()
		{
			var omObject = (IReducedAreaSettings)OMObject;
			int width;
			int height;
			int depth;
			omObject.GetResolution(out width, out height, out depth);

			return depth;
		}

		private event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

		private event EventHandler<ScanAreaPositionChangedEventArgs> scanAreaPositionChanged;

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

		private void OMObjectBeamScanning_OnPositionChanged(double Left, double Right, double Top, double Bottom)
		{
			// Edges become origin plus size. For example, Left 0.25, Right 0.75, Top 0.25, Bottom
			// 0.75 give a 0.5 by 0.5 area at (0.25, 0.25).
			var width = Right - Left;
			var height = Bottom - Top;
			var area = new RectDouble(Left, Top, width, height);

			this.OnScanAreaPositionChanged(area);
		}

		private void OnScanAreaPositionChanged(RectDouble newValue)
		{
			var changed = this.scanAreaPositionChanged;
			if (changed != null)
				changed(this, new ScanAreaPositionChangedEventArgs(newValue));
		}
	}
}
