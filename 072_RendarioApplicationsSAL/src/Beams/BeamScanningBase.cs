/*
 * Wraps one beam's scanning object model. The constructor builds every scanning sub-setting from
 * the beam's object-model name, and the properties pass straight through to them. Resolution,
 * color depth, raster definition, unit conversion and scan restart all go to one
 * OMObjectBeamScanning; failures there come back as SALBeamsException, logged on most paths. The
 * resolution list comes from OMObjectBeamScanningResolutions, filtered by the virtual
 * IncludeResolution, and subclasses may reshape it through DoGetResolutions or Resolutions.
 * Resolution-change notifications from the scanning object are forwarded, with the subscription
 * held only while there are listeners. IonSourceForceHeat is a stub that reports itself
 * unavailable.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
	internal class BeamScanningBase : IBeamScanning
	{
		readonly IScanMode beamScanMode;
		readonly ReducedAreaScanSettings reducedAreaScanSettings;
		readonly IDwellTime dwellTime;
		readonly IFrameTime frameTime;
		readonly IExternalScanSyncEnabled externalScanSyncEnabled;
		readonly IScanSynchronization scanSynchronization;
		readonly IUbsCorrection ubsCorrection;
		readonly IBeamSpotModeSettings beamSpotModeSettings;
		readonly IBeamLineModeSettings beamLineModeSettings;
		readonly IBeamScanStrategy beamScanStrategy;
		readonly IFullFrameSettings fullFrameSettings;

		readonly OMObjectBeamScanningResolutions scanningResolutionsObject;
		readonly OMObjectBeamScanning scanningObject;

		public BeamScanningBase(ISessionInformation sessionInfo, string beamScanningObjectModelName)
		{
			// PlatformSupportedColorDepths is virtual and is read here, so an override runs before
			// the subclass constructor body and cannot rely on fields that body sets.
			reducedAreaScanSettings = new ReducedAreaScanSettings(sessionInfo, beamScanningObjectModelName, PlatformSupportedColorDepths);
			// Spot-mode, line-mode, scan synchronization and UbsCorrection objects take the bare
			// beam name. The others get the beam name plus a suffix, e.g. B.ScanMode or
			// B.DwellTime.
			beamSpotModeSettings = SalLogger.Create<BeamSpotModeSettings, IBeamSpotModeSettings>(sessionInfo, beamScanningObjectModelName);
			beamLineModeSettings = SalLogger.Create<BeamLineModeSettings, IBeamLineModeSettings>(sessionInfo, beamScanningObjectModelName);
			string sysConfigPath = string.Format("{0}.{1}", beamScanningObjectModelName, @"ScanMode");
			beamScanMode = SalLogger.Create<BeamScanMode, IScanMode>(sessionInfo, sysConfigPath);

			sysConfigPath = string.Format("{0}.{1}", beamScanningObjectModelName, @"Resolutions");
			scanningResolutionsObject = new OMObjectBeamScanningResolutions(sessionInfo, sysConfigPath);

			sysConfigPath = string.Format("{0}.{1}", beamScanningObjectModelName, @"DwellTime");
			dwellTime = SalLogger.Create<DwellTime, IDwellTime>(sessionInfo, sysConfigPath);

			sysConfigPath = string.Format("{0}.{1}", beamScanningObjectModelName, @"FrameTime");
			frameTime = SalLogger.Create<FrameTime, IFrameTime>(sessionInfo, sysConfigPath);

			scanSynchronization = SalLogger.Create<ScanSynchronization, IScanSynchronization>(sessionInfo, beamScanningObjectModelName);
			ubsCorrection = SalLogger.Create<UbsCorrection, IUbsCorrection>(sessionInfo, beamScanningObjectModelName);

			sysConfigPath = string.Format("{0}.{1}", beamScanningObjectModelName, @"ExternalScanSyncEnabled");
			externalScanSyncEnabled = SalLogger.Create<ExternalScanSyncEnabled, IExternalScanSyncEnabled>(sessionInfo, sysConfigPath);

			fullFrameSettings = new FullFrameSettings(sessionInfo, beamScanningObjectModelName, PlatformSupportedColorDepths);
			scanningObject = new OMObjectBeamScanning(sessionInfo, beamScanningObjectModelName);
			beamScanStrategy = new BeamScanStrategy(sessionInfo, beamScanningObjectModelName);
		}

		public IDwellTime DwellTime => dwellTime;

		public IFrameTime FrameTime => frameTime;

		public IExternalScanSyncEnabled ExternalScanSyncEnabled => externalScanSyncEnabled;

		public IScanSynchronization ScanSynchronization => scanSynchronization;

		public IUbsCorrection UbsCorrection => ubsCorrection;

		public IBeamSpotModeSettings BeamSpotModeSettings => beamSpotModeSettings;

		public IBeamLineModeSettings BeamLineModeSettings => beamLineModeSettings;

		public IScanMode ScanMode => beamScanMode;

		public IReducedAreaScanSettings ReducedAreaScanSettings => reducedAreaScanSettings;

		public IBeamScanStrategy BeamScanStrategy => beamScanStrategy;

		public IFullFrameSettings FullFrameSettings => fullFrameSettings;

		/// <summary>
		/// Virtual so a subclass can replace the whole list. The base getter returns
		/// DoGetResolutions, and any failure is rethrown as a logged SALBeamsException that keeps
		/// the original as inner exception.
		/// </summary>
		public virtual IList<ScanResolution> Resolutions
		{
			get
			{
				try
				{
					return DoGetResolutions();
				}
				catch (Exception ex)
				{
					var sex = new SALBeamsException("Cannot get scan resolutions", ex);
					SalLogger.LogException(sex, "");
					throw sex;
				}
			}
		}

		/// <summary>
		/// Reads DoGetSystemResolutions directly, skipping any DoGetResolutions or Resolutions
		/// override. In a subclass it can therefore differ from Resolutions, though
		/// IncludeResolution still filters it.
		/// </summary>
		public IList<ScanResolution> LiveImagingResolutions
		{
			get
			{
				try
				{
					return DoGetSystemResolutions();
				}
				catch (Exception ex)
				{
					var sex = new SALBeamsException("Cannot get scan resolutions", ex);
					SalLogger.LogException(sex, "");
					throw sex;
				}
			}
		}

		/// <summary>
		/// Linear search with ScanResolution.Equals over DoGetResolutions, not over the Resolutions
		/// property. Entries that a subclass adds only in a Resolutions override are not part of
		/// this check.
		/// </summary>
		public bool SupportsScanResolution(ScanResolution scanResolution)
		{
			try
			{
				bool retVal = false;
				foreach (var scanResolutionX in DoGetResolutions())
				{
					if (scanResolutionX.Equals(scanResolution))
					{
						retVal = true;
						break;
					}
				}

				return retVal;
			}
			catch (Exception ex)
			{
				var sex = new SALBeamsException("Cannot determine if scan resolution is supported", ex);
				SalLogger.LogException(sex, "");
				throw sex;
			}
		}

		public ScanResolution Resolution
		{
			get
			{
				try
				{
					return scanningObject.GetResolution();
				}
				catch (Exception ex)
				{
					throw new SALBeamsException(@"Cannot get scan resolution.", ex);
				}
			}
			// Reads the current resolution first and writes only when the value differs, keeping
			// the current color depth. Only a COMException from the write is wrapped and logged;
			// any other exception propagates as thrown, and a read failure surfaces as the
			// getter's unlogged SALBeamsException.
			set
			{
				if (!Resolution.Equals(value))
				{
					try
					{
						scanningObject.SetResolution(value, scanningObject.GetColorDepth());
					}
					catch (COMException ex)
					{
						var sex = new SALBeamsException("Failed to set scan resolution", ex);
						SalLogger.LogException(sex, "");
						throw sex;
					}
				}
			}
		}

		public int ColorDepth
		{
			get
			{
				try
				{
					return scanningObject.GetColorDepth();
				}
				catch (Exception ex)
				{
					throw new SALBeamsException(@"Cannot get reduced area scan resolution.", ex);
				}
			}
			// Rejects values outside PlatformSupportedColorDepths before touching the object
			// model. With the base list, 8 and 16 pass and 12 throws ArgumentOutOfRangeException.
			set
			{
				if (!PlatformSupportedColorDepths.Contains(value))
				{
					throw new ArgumentOutOfRangeException(@"Value not a platform supported color depth.");
				}

				try
				{
					scanningObject.SetColorDepth(value);
				}
				catch (Exception ex)
				{
					throw new SALBeamsException(@"Cannot set reduced area scan resolution.", ex);
				}
			}
		}

		public ScanRasterDefinition RasterDefinition
		{
			get
			{
				try
				{
					return scanningObject.GetRasterDefinition();
				}
				catch (Exception ex)
				{
					throw new SALBeamsException(@"Cannot get raster specification values.", ex);
				}
			}
			// Only a COMException from the write is wrapped and logged here; other exceptions
			// reach the caller unchanged.
			set
			{
				try
				{
					scanningObject.SetRasterDefinition(value);
				}
				catch (COMException ex)
				{
					var sex = new SALBeamsException("Failed to set raster specification options and scan area with in the field of view", ex);
					SalLogger.LogException(sex, "");
					throw sex;
				}
			}
		}

		/// <summary>
		/// Hooks the scanning object's event when the first handler arrives and unhooks it when the
		/// last one leaves. While nobody listens, the object model holds no reference to this
		/// handler.
		/// </summary>
		public event EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged
		{
			add
			{
				if (scanResolutionChanged == null)
				{
					scanningObject.ScanResolutionChanged += scanningObject_ScanResolutionChanged;
				}
				scanResolutionChanged += value;
			}
			remove
			{
				scanResolutionChanged -= value;
				if (scanResolutionChanged == null)
				{
					scanningObject.ScanResolutionChanged -= scanningObject_ScanResolutionChanged;
				}
			}
		}

		/// <summary>
		/// Backing delegate for the event. A null value means no subscribers, and the accessors use
		/// that test to decide when to hook or unhook the scanning object.
		/// </summary>
		private EventHandler<ScanResolutionChangedEventArgs> scanResolutionChanged;

		/// <summary>
		/// Re-raises the event with this instance as sender instead of the scanning object, passing
		/// the arguments on unchanged.
		/// </summary>
		void scanningObject_ScanResolutionChanged(object sender, ScanResolutionChangedEventArgs e)
		{
			OnScanResolutionChanged(e);
		}

		void OnScanResolutionChanged(ScanResolutionChangedEventArgs args)
		{
			// Copying the delegate to a local first keeps a concurrent remove from nulling the
			// field between the null check and the call.
			var handler = scanResolutionChanged;
			handler?.Invoke(this, args);
		}

		public double ConvertImageUnit(ImageUnit inputUnit, ImageUnit outputUnit, ImageAxis imageAxis, double inputValue)
		{
			try
			{
				return scanningObject.ConvertImageUnit(inputUnit, outputUnit, imageAxis, inputValue);
			}
			catch (Exception ex)
			{
				var sex = new SALBeamsException("Cannot convert the image unit.", ex);
				SalLogger.LogException(sex, "");
				throw sex;
			}
		}

		/// <summary>
		/// Overridden by inheriting classes that need to return slightly different values
		/// from the system scan resolutions.
		/// </summary>
		protected virtual IList<ScanResolution> DoGetResolutions()
		{
			return DoGetSystemResolutions();
		}

		/// <summary>
		/// Reads the count once, then indexes each entry, keeps those IncludeResolution accepts,
		/// and returns them as a read-only list. A count of zero gives an empty list.
		/// </summary>
		private IList<ScanResolution> DoGetSystemResolutions()
		{
			int numResolutions = scanningResolutionsObject.GetNumberOfResolutions();
			var filteredResolutions = new List<ScanResolution>();

			for (int i = 0; i < numResolutions; i++)
			{
				if (IncludeResolution(scanningResolutionsObject[i]))
				{
					filteredResolutions.Add(scanningResolutionsObject[i]);
				}
			}

			return new ReadOnlyCollection<ScanResolution>(filteredResolutions);
		}

		/// <summary>
		/// This function is supposed to be implemented by classes that inherit this one.
		/// It should return whether or not we want to include this resolution in whatever
		/// list is currently being generated.
		/// </summary>
		protected virtual bool IncludeResolution(ScanResolution scanResolution)
		{
			// Keeps widths from 512 to 7000 inclusive: 512 and 7000 pass, 511 and 7001 do not.
			// Height is not checked.
			return scanResolution.Width >= 512 && !(scanResolution.Width > 7000);
		}

		/// <summary>
		/// Failures of any type are wrapped in SALBeamsException, logged and rethrown.
		/// </summary>
		public void RestartScan()
		{
			try
			{
				scanningObject.RestartScan();
			}
			catch (Exception ex)
			{
				var sex = new SALBeamsException("Failed to RestartScan", ex);
				SalLogger.LogException(sex, "");
				throw sex;
			}
		}

		public bool IsAvailable => scanningObject.IsAvailable;

		/// <summary>
		/// Builds a new read-only list of 8 and 16 on every read. The constructor and the
		/// ColorDepth setter both depend on it.
		/// </summary>
		public virtual IList<int> PlatformSupportedColorDepths => new ReadOnlyCollection<int>(new List<int> {8, 16});
	}

	/// <summary>
	/// Forced-heating stub: the constructor ignores its session, IsAvailable is always false and
	/// Execute always throws NotImplementedException, so callers have to check IsAvailable first.
	/// </summary>
	internal class IonSourceForceHeat
	{
		public IonSourceForceHeat(ISessionInformation sessionInfo)
		{
		}

		public void Execute()
		{
			throw new NotImplementedException("This platform does not support forced heating.");
		}

		public bool IsAvailable => false;
	}
}
