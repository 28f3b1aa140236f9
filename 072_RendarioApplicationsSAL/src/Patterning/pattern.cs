using System;
using System.Runtime.InteropServices;

using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
	/// <summary>
	/// Abstract class for all Patterns
	/// </summary>
	internal abstract class Pattern : IPattern
	{
		#region Private fields
		/// <summary>Patterning application manager</summary>
		private readonly PatterningApplicationManager patterningApplicationManager;

		/// <summary>Patterning application</summary>
		private IPatterningApplication patterningApplication;

		/// <summary>Server error code: no file name is specified</summary>
		private const int NoSelectedFileNameErrorCode = -2147220974;

		/// <summary>Server error code: given file cannot be opened</summary>
		private const int NoSelectedFileErrorCode = -2147220973;

		/// <summary>Server error code: network file cannot be opened</summary>
		private const int NetworkNoSelectedFileErrorCode = -2147220956;

		/// <summary>Server error code: invalid format of the stream file</summary>
		private const int InvalidFormatStreamFileErrorCode = -2147220955;
		#endregion Private fields

		#region Protected fields
		/// <summary>Beam type</summary>
		protected BeamType beamType;

		/// <summary>Flag indicating whether the pattern is enabled</summary>
		private bool? enabled;

		protected Angle rotation;

		protected string gasType;

		protected Time refreshTime;

		protected int? passes;

		protected Time loopTime;

		protected Length blur;

		protected Length defocus;

		protected Time dwellTime;

		private bool? isExclusionZone;
		#endregion Protected fields

		#region Abstract methods
		#region IPattern
		/// <summary>
		/// Create server pattern object
		/// </summary>
		/// <param name="serverPatternFactory">Server pattern factory object</param>
		/// <returns>Server pattern object</returns>
		public abstract IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory);

		/// <summary>
		/// Update server pattern prior to adding it to the list of server patterns.
		/// </summary>
		/// <param name="serverPattern">Server pattern object</param>
		public abstract void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern);

		/// <summary>
		/// Update server pattern after adding it to the list of server patterns. Only update a server pattern's
		/// properties that require the pattern to be a part of a list of patterns in the Beam Viewer.
		/// </summary>
		/// <param name="serverPattern">Server pattern object</param>
		public abstract void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern);

		/// <summary>
		/// Does extra validation on server pattern and throws an exception if it's invalid.
		/// </summary>
		/// <param name="serverPattern">Server pattern object</param>
		/// <param name="hfw">The current horizontal field width at magnification 1.0</param>
		public abstract void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw);
		#endregion IPattern

		#region ICloneable
		/// <summary>
		/// Clone pattern object
		/// 
		/// An implementation of clone can use Object::MenberwiseClone() method for shallow copy or call copy constructor for deep copy
		/// </summary>
		/// <returns>copy of the object (shallow or deep)</returns>
		public abstract object Clone();
		#endregion ICloneable

		#region Public methods
		/// <summary>
		/// Add values to x and y coordinates for the pattern
		/// </summary>
		/// <param name="x">X offset</param>
		/// <param name="y">Y offset</param>
		public abstract void AddOffset(Length x, Length y);
		#endregion Public methods
		#endregion Abstract methods

		#region Class constructors
		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="patterningApplicationManager">Patterning application manager</param>
		/// <param name="patterningApplication">Patterning application</param>
		protected Pattern(PatterningApplicationManager patterningApplicationManager, IPatterningApplication patterningApplication)
		{
			this.patterningApplicationManager = patterningApplicationManager;
			this.patterningApplication = patterningApplication;
		}

		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="patterningApplicationManager">Patterning application manager</param>
		/// <param name="beamType">Beam type</param>
		/// <param name="patterningApplication">Patterning application</param>
		protected Pattern(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication)
		{
			this.patterningApplicationManager = patterningApplicationManager;
			this.beamType = beamType;
			this.patterningApplication = patterningApplication;
		}
		#endregion Class constructors

		#region IPattern
		/// <summary>
		/// Gas duty cycles
		/// </summary>
		/// <remarks>Only used in a Groups. This property is not set on server.</remarks>
		public IGasDutyCycles GasDutyCycles { get; set; }

		/// <summary>
		/// GIS needle position
		/// </summary>
		/// <remarks>Only used in a Groups. This property is not set on server.</remarks>
		public string GISNeedlePosition { get; set; }

		/// <summary>
		/// Nozzle configuration
		/// </summary>
		/// <remarks>Only used in a Groups. This property is not set on server.</remarks>
		public string NozzleConfiguration { get; set; }

		/// <summary>
		/// Port number
		/// </summary>
		/// <remarks>Only used in a Groups. This property is not set on server.</remarks>
		public string PortNumber { get; set; }

		/// <summary>
		/// Application gasses
		/// </summary>
		/// <remarks>Only used in a Groups. This property is not set on server.</remarks>
		public string ApplicationGasses { get; set; }

		/// <summary>
		/// Identifier
		/// </summary>
		public int ID { get; set; }

		/// <summary>
		/// True if a pattern should be displayed.
		/// </summary>
		public bool? Enabled
		{
			get => enabled;
			set => enabled = value;
		}

		/// <summary>
		/// BeamType
		/// </summary>
		public BeamType BeamType
		{
			get => beamType;
			set => beamType = value;
		}

		/// <summary>
		/// Beam blur
		/// </summary>
		public Length Blur
		{
			get => blur;
			set => blur = value;
		}

		/// <summary>
		/// Beam defocus
		/// </summary>
		public Length Defocus
		{
			get => defocus;
			set => defocus = value;
		}

		/// <summary>
		/// Gas type
		/// </summary>
		public string GasType
		{
			get => gasType;
			set => gasType = value;
		}

		/// <summary>
		/// Pattern passes
		/// </summary>
		public int? Passes
		{
			get => passes;
			set => passes = value;
		}

		/// <summary>
		/// Refresh time
		/// </summary>
		public Time RefreshTime
		{
			get => refreshTime;
			set => refreshTime = value;
		}

		/// <summary>
		/// Loop time
		/// </summary>
		public Time LoopTime
		{
			get => loopTime;
			set => loopTime = value;
		}

		/// <summary>
		/// Pattern rotation in radians
		/// </summary>
		public Angle Rotation
		{
			get => rotation;
			set => rotation = value;
		}

		/// <summary>
		/// Dwell time
		/// </summary>
		public Time DwellTime
		{
			get => dwellTime;
			set => dwellTime = value;
		}

		/// <summary>
		/// Flag indicating whether the pattern is an exclusion zone.
		/// </summary>
		public bool? IsExclusionZone
		{
			get => isExclusionZone;
			set => isExclusionZone = value;
		}

		/// <summary>
		/// Patterning application
		/// </summary>
		public IPatterningApplication PatterningApplication
		{
			get => patterningApplication;
			set => patterningApplication = value;
		}
		#endregion IPattern

		#region Protected properties
		/// <summary>
		/// Patterning application manager
		/// </summary>
		protected PatterningApplicationManager PatterningApplicationManager => patterningApplicationManager;
		#endregion Protected properties

		#region Public methods
		/// <summary>
		/// Modifies the coordinates of the pattern.
		/// </summary>
		/// <param name="x">X offset</param>
		/// <param name="y">Y offset</param>
		public void AddOffset(double x, double y)
		{
			AddOffset(new Length(x), new Length(y));
		}
		#endregion Public methods

		#region Protected methods
		/// <summary>
		/// Assign values to server pattern parameters
		/// </summary>
		/// <param name="serverPattern">Server pattern object</param>
		protected virtual void AssignPatternParameters(IPatternShapeEx serverPattern)
		{
			// Each optional setting is pushed only when set, so unset values leave the server
			// pattern's current value unchanged.
			if (RefreshTime != null)
			{
				serverPattern.RefreshTime.Value = RefreshTime.Value;
			}

			if (GasType != null)
			{
				serverPattern.GasType.Value = GasType;
			}

			if (blur != null)
			{
				serverPattern.Blur.Value = blur.Value;
			}

			if (defocus != null)
			{
				serverPattern.Defocus.Value = defocus.Value;
			}

			if (dwellTime != null)
			{
				serverPattern.DwellTime.Value = dwellTime.Value;
			}

			if (enabled.HasValue)
			{
				serverPattern.Enable.Value = enabled.Value;
			}

			// Without a manager the application cannot be resolved, so it is skipped instead of
			// failing.
			if (patterningApplication != null && patterningApplicationManager != null)
			{
				var serverPatterningApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
				// An unresolved application is silently ignored here, unlike in PatternBitmap,
				// which throws; assigning only on change avoids a redundant server write.
				if (serverPatterningApplication != null && serverPatterningApplication != serverPattern.Application)
				{
					serverPattern.Application = serverPatterningApplication;
				}
			}

			// Compared first so the server value is written only when it differs.
			if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(beamType))
			{
				serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(beamType);
			}

			if (IsExclusionZone != null)
			{
				// Exclusion zones exist only on control-capable server patterns; for others the
				// flag is dropped without error.
				if (serverPattern is IPatternShapeControlEx controlPattern)
				{
					controlPattern.ExclusionZone.Value = IsExclusionZone.Value;
				}
			}
		}

		/// <summary>
		/// Convert COM exception to an error message suitable for end user.
		/// </summary>
		/// <param name="e">COM exception</param>
		/// <param name="propertyName">name of parameter being tried to set</param>
		/// <returns>SAL exception</returns>
		public SALPatterningException TranslateServerExceptionToErrorMessages(COMException e, string propertyName)
		{
			// Every returned message starts with this prefix and ends with the reason matched from
			// the HRESULT.
			string SALParameterizationErrorMessage = $"Could not set pattern property, '{propertyName}', due to error:";
			var Exception = new Exception("Failed to set pattern property.", e);
			// The raw HRESULT is kept on the wrapper so callers can still branch on the code after
			// the message has been translated.
			Exception.Data["HRESULT"] = e.ErrorCode;
			if (e.ErrorCode == NoSelectedFileNameErrorCode)
			{
				return new SALPatterningException(SALParameterizationErrorMessage + "No File Name is Specified", Exception);
			}

			if (e.ErrorCode == NoSelectedFileErrorCode)
			{
				return new SALPatterningException(SALParameterizationErrorMessage + "Cannot open given file", Exception);
			}

			if (e.ErrorCode == NetworkNoSelectedFileErrorCode)
			{
				return new SALPatterningException(SALParameterizationErrorMessage + "Cannot open Network file", Exception);
			}

			if (e.ErrorCode == InvalidFormatStreamFileErrorCode)
			{
				return new SALPatterningException(SALParameterizationErrorMessage + "Invalid format stream file", Exception);
			}

			// Any code not listed above falls through to a generic reason; the COMException is
			// still attached as the inner exception.
			return new SALPatterningException(SALParameterizationErrorMessage + "Unknown Error", Exception);
		}


		/// <summary>
		/// When flipping an image horizontally or vertically, the rotation must be updated as well.
		/// This is done by calling this method in the derived class when setting the property.
		/// </summary>
		/// <returns>Flipped rotation in radians</returns>
		protected double GetFlippedRotation()
		{
			// Mirrors the angle as 360° minus the rotation. Example: a rotation of π/2 rad (90°)
			// becomes 3π/2 rad (270°). A rotation of 0 gives 2π, not 0.
			return (new Angle(360, AngleUnit.Degrees) - new Angle((double)rotation, AngleUnit.Radians)).GetValue(AngleUnit.Radians);
		}
		#endregion Protected methods
	}
}
