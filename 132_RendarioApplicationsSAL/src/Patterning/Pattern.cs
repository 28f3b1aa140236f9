using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using SDBPATTERNEXLIBLib;
using xTInstrument;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Base for SAL patterns; it holds the optional settings and copies only those that are set
    /// onto a server pattern.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "There are no disposable resources in this class.")]
    internal abstract class Pattern : IPattern
    {
        private readonly PatterningApplicationManager patterningApplicationManager;
        private IPatterningApplication patterningApplication;
        protected BeamType beamType;
        /// <summary>
        /// Nullable settings mean "not set", and AssignPatternParameters leaves the matching server
        /// value unchanged.
        /// </summary>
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

        public abstract IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory);

        public abstract void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern);

        public abstract void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern);

        public abstract void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw);

        public abstract object Clone();

        public abstract void AddOffset(Length x, Length y);

        protected Pattern(PatterningApplicationManager patterningApplicationManager, IPatterningApplication patterningApplication)
        {
            this.patterningApplicationManager = patterningApplicationManager;
            this.patterningApplication = patterningApplication;
        }

        protected Pattern(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication)
        {
            this.patterningApplicationManager = patterningApplicationManager;
            this.beamType = beamType;
            this.patterningApplication = patterningApplication;
        }

        #region IPattern Members

        public GasInjection.IGasDutyCycles GasDutyCycles { get; set; }

        /// <summary>
        /// Gets or sets Patterning position of GIS NADLE OPEN/CLOSE
        /// </summary>
        public string GISNeedlePosition { get; set; }

        /// <summary>
        /// Gets or sets Patterning nozzle configurations
        /// </summary>
        public string NozzleConfiguration { get; set; }

        /// <summary>
        /// Gets or sets Patterning port number
        /// </summary>
        public string PortNumber { get; set; }

        /// <summary>
        /// Gets or sets Patterning application gasses
        /// </summary>
        public string ApplicationGasses { get; set; }

        /// <summary>
        /// Gets or sets the pattern ID.
        /// It is set by a Patterning client application.
        /// </summary>
        /// <value>The ID.</value>
        public int ID { get; set; }

        /// <summary>
        /// Gets the enabled state of the pattern.
        /// If <code>false</code>, the associated pattern will not be used.
        /// </summary>
        public bool? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Gets or sets the beam type of the pattern.
        /// </summary>
        public BeamType BeamType
        {
            get { return beamType; }
            set { beamType = value; }
        }

        /// <summary>
        /// Gets or sets the blur distance.
        /// This is a smooth distance away from the pattern edges where the beam's currrent drops to zero.
        /// </summary>
        public Length Blur
        {
            get { return blur; }
            set { blur = value; }
        }

        /// <summary>
        /// Gets or sets the defocus of the pattern.
        /// It is the distance between the current beam sweet spot and the pattern. If the defocus is set to zero, no defocus is applied.
        /// </summary>
        public Length Defocus
        {
            get { return defocus; }
            set { defocus = value; }
        }

        public string GasType
        {
            get { return gasType; }
            set { gasType = value; }
        }

        /// <summary>
        /// Gets or sets the pass count of the pattern.
        /// This value determines how many times a pattern is repeated in a pattering job.
        /// The exception to this is SimpleBitmap or ImportBitmap, for which this value is forced to 1.
        /// </summary>
        public int? Passes
        {
            get { return passes; }
            set { passes = value; }
        }

        /// <summary>
        /// Gets or sets the refresh time of the pattern.
        /// This defines how long the beam spends on each pixel in the pattern.
        /// </summary>
        public Time RefreshTime
        {
            get { return refreshTime; }
            set { refreshTime = value; }
        }

        public Time LoopTime
        {
            get { return loopTime; }
            set { loopTime = value; }
        }

        /// <summary>
        /// Gets or sets the rotation of the pattern centered around the pattern's centerposition.
        /// </summary>
        public Angle Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Gets or sets the dwell time of the pattern.
        /// This is the amount of time spent on the other locations in the pattern during one loop.
        /// </summary>
        public Time DwellTime
        {
            get { return dwellTime; }
            set { dwellTime = value; }
        }

        /// <summary>
        /// Gets or sets whether the pattern is an exclusion zone.
        /// </summary>
        public bool? IsExclusionZone
        {
            get { return isExclusionZone; }
            set { isExclusionZone = value; }
        }

        public IPatterningApplication PatterningApplication
        {
            get { return patterningApplication; }
            set { patterningApplication = value; }
        }

        #endregion IPattern Members

        #region Properties

        protected PatterningApplicationManager PatterningApplicationManager
        {
            get { return patterningApplicationManager; }
        }

        #endregion Properties

        #region Local Methods

        public void AddOffset(double x, double y)
        {
            this.AddOffset(new Length(x), new Length(y));
        }

        /// <summary>
        ///     This function sets the parameters present in the pattern Class such as enable, defocus and others.
        /// </summary>
        protected virtual void AssignPatternParameters(IPatternShapeEx serverPattern)
        {
            if (RefreshTime != null)
                serverPattern.RefreshTime.Value = ((Quantity)RefreshTime).Value;

            if (GasType != null)
                serverPattern.GasType.Value = GasType;

            if (blur != null)
                serverPattern.Blur.Value = ((Quantity)blur).Value;

            if (defocus != null)
                serverPattern.Defocus.Value = ((Quantity)defocus).Value;

            if (dwellTime != null)
                serverPattern.DwellTime.Value = ((Quantity)dwellTime).Value;

            if (enabled.HasValue)
                serverPattern.Enable.Value = enabled.Value;

            // The application is assigned only when it resolves to a server object that differs
            // from the current one, which avoids writing the same value again.
            if (patterningApplication != null && patterningApplicationManager != null)
            {
                var serverApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
                if (serverApplication != null && serverApplication != serverPattern.Application)
                    serverPattern.Application = serverApplication;
            }

            // Unlike the other parameters, the beam is always brought into line, including when
            // beamType was never set.
            if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(beamType))
                serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(beamType);

            // Exclusion zones exist only on patterns that support IPatternShapeControlEx; on other
            // patterns the setting is quietly ignored.
            if (IsExclusionZone.HasValue)
            {
                var patternShapeControlEx = serverPattern as IPatternShapeControlEx;
                if (patternShapeControlEx != null)
                    patternShapeControlEx.ExclusionZone.Value = IsExclusionZone.Value;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Microsoft Code Analyzer issue.")]
        public SALPatterningException TranslateServerExceptionToErrorMessages(COMException e, string propertyName)
        {
            string message = "Could not set pattern property, '" + propertyName + "', due to error:";

            Exception exception = new Exception("Failed to set pattern property.", e);
            exception.Data.Add("HRESULT", e.ErrorCode);

            if (e.ErrorCode == -2147220974)
                return new SALPatterningException(message + "No File Name is Specified", exception);
            if (e.ErrorCode == -2147220973)
                return new SALPatterningException(message + "Cannot open given file", exception);
            if (e.ErrorCode == -2147220956)
                return new SALPatterningException(message + "Cannot open Network file", exception);
            if (e.ErrorCode == -2147220955)
                return new SALPatterningException(message + "Invalid format stream file", exception);

            return new SALPatterningException(message + "Unknown Error", exception);
        }

        /// <summary>
        ///     Returns the rotation mirrored against a full turn.
        /// </summary>
        protected double GetFlippedRotation()
        {
            // Gives 360 degrees minus the rotation, returned in radians; for example 90 degrees
            // gives 270 degrees, which is about 4.712 rad.
            return (new Angle(360, AngleUnit.Degree) - new Angle((double)rotation, AngleUnit.Radian)).GetValue(AngleUnit.Radian);
        }

        #endregion Local Methods
    }
}
