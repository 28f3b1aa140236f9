/*
 * Keeps energy filter settings in memory and checks them against fixed ranges and lists. Each
 * range-checked setter asks the static RangeData whether it contains the new value, and otherwise
 * throws ArgumentException and keeps the old value. The RangeData overloads and the obsolete
 * out-parameter overloads report the same bounds. Slit width and high tension offset start at
 * their range minimums, prism energy shift starts at zero, and the aperture starts at the first
 * supported name.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using System;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class EnergyFilter : OmpBaseOffline, IEnergyFilter
	{
		/// <summary>
		/// Static, so every instance checks against the same aperture list and ranges.
		/// </summary>
		private static readonly string[] _supportedApertures = new string[] { "Imaging", "0.5 mm", "1.0 mm", "MaskImg" };

		private static RangeData<double> _prismEnergyShiftRange = new RangeData<double>(-100.0, 100.0);

		private static readonly EnergyFilterMode[] _supportedModes = new EnergyFilterMode[2]
		{
			EnergyFilterMode.Eels,
			EnergyFilterMode.Zlp
		};

		private static RangeData<double> _highTensionOffsetRange = new RangeData<double>(0.0, 100.0);

		private double _highTensionOffset = _highTensionOffsetRange.Minimum;

		private static RangeData<double> _slitWidthRange = new RangeData<double>(0.0, 100.0);

		private double _slitWidth = _slitWidthRange.Minimum;

		private string _selectedAperture = _supportedApertures.First();

		private double _prismEnergyShift;

		/// <summary>
		/// Neither voltage is range-checked; any value is stored as given.
		/// </summary>
		public double AdjustVoltage { get; set; }

		public double DriftTubeVoltage { get; set; }

		public bool IsDriftTubeSupported => true;

		public IEnergyFilterDriftTubeSettings[] DriftTubeSettings => new IEnergyFilterDriftTubeSettings[0];

		public string[] SupportedApertures => _supportedApertures;

		public string GetSelectedApertureName()
		{
			return _selectedAperture;
		}

		/// <summary>
		/// The array's Contains uses default string equality, so the check is case-sensitive:
		/// "imaging" throws while "Imaging" is accepted.
		/// </summary>
		public void SelectAperture(string name)
		{
			if (!_supportedApertures.Contains(name))
			{
				throw new ArgumentException("Invalid aperture name '" + name + "'.");
			}
			_selectedAperture = name;
		}

		public double PrismEnergyShift
		{
			get
			{
				return _prismEnergyShift;
			}
			set
			{
				// For example, 150.0 lies outside -100 to 100, so it throws and the shift keeps
				// its previous value.
				if (!_prismEnergyShiftRange.ContainsValue(value))
				{
					throw new ArgumentException("Prism energy shift out of range");
				}
				_prismEnergyShift = value;
			}
		}

		[Obsolete("Use overload function with RangeData return type instead of min and max", false)]
		public void GetPrismEnergyShiftRange(out double min, out double max)
		{
			min = _prismEnergyShiftRange.Minimum;
			max = _prismEnergyShiftRange.Maximum;
		}

		public RangeData<double> GetPrismEnergyShiftRange()
		{
			return _prismEnergyShiftRange;
		}

		public EnergyFilterMode[] SupportedModes => _supportedModes;

		/// <summary>
		/// Starts as Eels, the first supported mode; the setter does not check values against
		/// SupportedModes.
		/// </summary>
		public EnergyFilterMode Mode { get; set; } = _supportedModes.First();


		public double HighTensionOffset
		{
			get
			{
				return _highTensionOffset;
			}
			set
			{
				if (!_highTensionOffsetRange.ContainsValue(value))
				{
					throw new ArgumentException("High Tension energy shift out of range");
				}
				_highTensionOffset = value;
			}
		}

		[Obsolete("Use overload function with RangeData return type instead of min and max", false)]
		public void GetHighTensionOffsetRange(out double min, out double max)
		{
			min = _highTensionOffsetRange.Minimum;
			max = _highTensionOffsetRange.Maximum;
		}

		public RangeData<double> GetHighTensionOffsetRange()
		{
			return _highTensionOffsetRange;
		}

		public string Name => string.Empty;

		public EnergyFilterType Type => OfflineConfiguration.EnergyFilterType;

		public EnergyFilterStatus Status => EnergyFilterStatus.Active;

		/// <summary>
		/// Reports every property as supported, without looking at the argument.
		/// </summary>
		public bool IsPropertySupported(EnergyFilterProperty prop)
		{
			return true;
		}

		/// <summary>
		/// The slit can be inserted and retracted any number of times; each call only sets
		/// IsSlitInserted, which can also be set directly.
		/// </summary>
		public bool IsSlitAvailable => true;

		public bool IsSlitInserted { get; set; }

		public void InsertSlit()
		{
			IsSlitInserted = true;
		}

		public void RetractSlit()
		{
			IsSlitInserted = false;
		}

		public double SlitWidth
		{
			get
			{
				return _slitWidth;
			}
			set
			{
				if (!_slitWidthRange.ContainsValue(value))
				{
					throw new ArgumentException("Value not within range");
				}
				_slitWidth = value;
			}
		}

		[Obsolete("Use overload function with RangeData return type instead of min and max", false)]
		public void GetSlitWidthRange(out double min, out double max)
		{
			min = _slitWidthRange.Minimum;
			max = _slitWidthRange.Maximum;
		}

		public RangeData<double> GetSlitWidthRange()
		{
			return _slitWidthRange;
		}
	}
}
