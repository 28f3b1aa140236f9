/*
 * Public-facing reduced-area scan settings for one beam scanning node. They combine the area and
 * resolution wrapper, drift correction parameters, dwell time and external scan sync. The first
 * two share the "<beam>.ReducedAreaSettings" node; the last two are its children. Almost every
 * operation forwards to a wrapper and rewraps failures as SALBeamsException. Argument problems are
 * turned into ArgumentOutOfRangeException where they can be recognised. Change events are
 * forwarded lazily: the inner event is hooked only while this object has at least one subscriber.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using xTInstrument;

namespace Rendario.Applications.SAL.Beams
{
	internal abstract class ReducedAreaScanSettingsBase : IReducedAreaScanSettings, IScanSettings, IBeamDriftCorrectionParameters
	{
		private readonly OMReducedAreaScanSettings reducedAreaScanSettings;
		private readonly IDwellTime dwellTime;
		private readonly IList<int> platformSupportedColorDepths;
		private readonly IExternalScanSyncEnabled externalScanSyncEnabled;
		private readonly OMObjectBeamDriftCorrectionParameters beamDriftCorrectionParameters;

		protected ReducedAreaScanSettingsBase(ISessionInformation sessionInfo, string beamScanningObjectName, IList<int> platformSupportedColorDepths)
		{
			// For a scanning node "Beam" this gives "Beam.ReducedAreaSettings".
			string reducedAreaSettingsObjectName = $"{beamScanningObjectName}.{"ReducedAreaSettings"}";

			this.reducedAreaScanSettings = new OMReducedAreaScanSettings(sessionInfo, reducedAreaSettingsObjectName);

			// Drift correction parameters are read and written on the same node as the area
			// settings.
			this.beamDriftCorrectionParameters = new OMObjectBeamDriftCorrectionParameters(sessionInfo, reducedAreaSettingsObjectName);

			string oMObjectName = $"{beamScanningObjectName}.{"ReducedAreaSettings.DwellTime"}";
			this.dwellTime = new DwellTime(sessionInfo, oMObjectName);

			// Consulted only by the ColorDepth setter, to reject depths before any instrument
			// call.
			this.platformSupportedColorDepths = platformSupportedColorDepths;

			oMObjectName = $"{beamScanningObjectName}.{"ReducedAreaSettings.ExternalScanSyncEnabled"}";
			this.externalScanSyncEnabled = new ExternalScanSyncEnabled(sessionInfo, oMObjectName);

		}

		public IDwellTime DwellTime
		{
			get { return dwellTime; }
		}

		public IExternalScanSyncEnabled ExternalScanSyncEnabled
		{
			get { return this.externalScanSyncEnabled; }
		}

		public virtual void SetScanArea(Point topLeftLocation, Size size)
		{
			try
			{
				// Every exception, including an invalid argument, comes out as SALBeamsException
				// with the original as inner exception.
				reducedAreaScanSettings.SetArea(topLeftLocation, size);
			}
			catch (Exception ex)
			{
				throw new SALBeamsException("Cannot set reduced area scan settings", ex);
			}
		}

		public virtual void SetScanArea(Rect imageRectangleInPercent)
		{
			try
			{
				reducedAreaScanSettings.SetArea(imageRectangleInPercent);
			}
			catch (Exception ex)
			{
				throw new SALBeamsException("Cannot set reduced area scan settings", ex);
			}
		}

		public virtual Rect ScanArea
		{
			get
			{
				double left;
				double right;
				double top;
				double bottom;

				// Edges become a Rect with width right-left and height bottom-top. Edges
				// 0.25/0.75/0.25/0.75 give Rect(0.25, 0.25, 0.5, 0.5). If right < left or bottom <
				// top, the Rect constructor throws ArgumentException, and that is not wrapped.
				GetScanArea(out left, out right, out top, out bottom);

				double width = right - left;
				double height = bottom - top;
				return new Rect(left, top, width, height);
			}
		}

		public virtual void GetScanArea(out double left, out double right, out double top, out double bottom)
		{
			try
			{
				reducedAreaScanSettings.GetArea(out left, out right, out top, out bottom);
			}
			catch (Exception ex)
			{
				throw new SALBeamsException("Cannot get reduced area scan settings", ex);
			}
		}

		public virtual ScanResolution Resolution
		{
			get
			{
				try
				{
					return reducedAreaScanSettings.GetResolution();
				}
				catch (Exception ex)
				{
					throw new SALBeamsException("Cannot get reduced area scan resolution.", ex);
				}
			}
			set
			{
				try
				{
					// The current depth is read first so that only width and height change. An
					// ArgumentException whose message contains "no appropriate index was found"
					// becomes ArgumentOutOfRangeException. Other ArgumentExceptions are rethrown
					// with their stack intact, COMException is wrapped, and anything else passes
					// through.
					reducedAreaScanSettings.SetResolution(value.Width, value.Height, reducedAreaScanSettings.GetColordepth());
				}
				catch (ArgumentException ex)
				{
					if (ex.Message.Contains("no appropriate index was found"))
					{
						throw new ArgumentOutOfRangeException("Resolution not in the list of supported resolutions.", ex);
					}
					throw;
				}
				catch (COMException ex)
				{
					throw new SALBeamsException("Cannot set reduced area scan resolution.", ex);
				}
			}
		}

		public int ColorDepth
		{
			get
			{
				try
				{
					return reducedAreaScanSettings.GetColordepth();
				}
				catch (Exception ex)
				{
					throw new SALBeamsException("Cannot get reduced area scan resolution.", ex);
				}
			}
			set
			{
				try
				{
					// This ArgumentOutOfRangeException is not a COMException, so it leaves the
					// catch below unchanged and nothing is sent to the instrument.
					if (!platformSupportedColorDepths.Contains(value))
						throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");

					reducedAreaScanSettings.SetColorDepth(value);
				}
				catch (COMException ex)
				{
					// A depth the instrument itself rejects is reported the same way as one
					// missing from the platform list. Any other COM failure is wrapped.
					if (ex.Message.Contains("Depth shall be"))
					{
						throw new ArgumentOutOfRangeException("Value not a platform supported color depth.");
					}
					throw new SALBeamsException("Cannot set reduced area scan resolution.", ex);
				}
			}
		}

		public event EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
		{
			add
			{
				// The first subscriber hooks the inner event; removing the last one unhooks it, so
				// the inner object holds no handler while nobody listens.
				if (this.scanResolutionChanged == null)
				{
					this.reducedAreaScanSettings.ScanResolutionChanged += reducedAreaScanSettings_ScanResolutionChanged;
				}
				this.scanResolutionChanged += value;
			}
			remove
			{
				this.scanResolutionChanged -= value;
				if (this.scanResolutionChanged == null)
				{
					this.reducedAreaScanSettings.ScanResolutionChanged -= reducedAreaScanSettings_ScanResolutionChanged;
				}
			}
		}

		void reducedAreaScanSettings_ScanResolutionChanged(object sender, ScanResolutionChangedEventArgs e)
		{
			// Re-raises with the same arguments, with this object as sender.
			OnScanResolutionChanged(e);
		}

		private event EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;
		private void OnScanResolutionChanged(ScanResolutionChangedEventArgs args)
		{
			var changed = this.scanResolutionChanged;
			if (changed != null)
				changed(this, args);
		}

		public Time TimeOffset
		{
			get
			{
				try
				{
					// The raw offset is wrapped in Time; any failure is wrapped as
					// SALBeamsException.
					return new Time(beamDriftCorrectionParameters.GetTimeOffset());
				}
				catch (Exception ex)
				{
					throw new SALBeamsException("Cannot get the TimeOffset.", ex);
				}
			}
		}

		public DcmDriftCorrectionParametersSingleAxis XParams
		{
			get
			{
				try
				{
					return beamDriftCorrectionParameters.GetXParams();
				}
				catch (Exception ex)
				{
					throw new SALBeamsException("Cannot get the Drift correction parameters axis value of X.", ex);
				}
			}
		}

		public DcmDriftCorrectionParametersSingleAxis YParams
		{
			get
			{
				try
				{
					return beamDriftCorrectionParameters.GetYParams();
				}
				catch (Exception ex)
				{
					throw new SALBeamsException("Cannot get the Drift correction parameters axis value of Y", ex);
				}
			}
		}

		public void SetXYParams(Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
		{
			try
			{
				// The offset is unwrapped to its raw value; the X and Y parameters are passed
				// through unchanged.
				beamDriftCorrectionParameters.SetXYParams(timeOffset.GetValue(), valueX, valueY);
			}
			catch (Exception ex)
			{
				throw new SALBeamsException("Cannot set the Drift correction XY axis parameters.", ex);
			}
		}

		public event EventHandler<ScanAreaPositionChangedEventArgs> ScanAreaPositionChanged
		{
			add
			{
				// Same lazy hook and unhook pattern as ScanResolutionChanged.
				if (this.scanAreaPositionChanged == null)
				{
					this.reducedAreaScanSettings.ScanAreaPositionChanged += reducedAreaScanSettings_PositionChanged;
				}
				this.scanAreaPositionChanged += value;
			}
			remove
			{
				this.scanAreaPositionChanged -= value;
				if (this.scanAreaPositionChanged == null)
				{
					this.reducedAreaScanSettings.ScanAreaPositionChanged -= reducedAreaScanSettings_PositionChanged;
				}
			}
		}

		void reducedAreaScanSettings_PositionChanged(object sender, ScanAreaPositionChangedEventArgs e)
		{
			OnScanAreaPositionChanged(e);
		}

		private event EventHandler<ScanAreaPositionChangedEventArgs> scanAreaPositionChanged;
		private void OnScanAreaPositionChanged(ScanAreaPositionChangedEventArgs args)
		{
			var changed = this.scanAreaPositionChanged;
			if (changed != null)
				changed(this, args);
		}
	}
}
