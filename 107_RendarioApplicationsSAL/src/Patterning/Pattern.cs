/*
 * Abstract base for every pattern shape. It holds the settings all shapes share: beam type,
 * rotation, gas and needle settings, refresh, loop and dwell times, passes, blur, defocus and the
 * exclusion-zone flag. Every property is a plain stored value with no validation, and the Nullable
 * ones stay null until a caller sets them. Subclasses supply the geometry and implement Clone and
 * the Length overload of AddOffset.
 */
using System;

using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.GasInjection;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// A pattern indicates the path taken by the beam and the comprehensive collection of parameters needed for each shape in the path.
    /// </summary>
    internal abstract class Pattern : IPattern
    {
        /// <summary>
        /// Fixed at construction and exposed only to subclasses through the protected
        /// PatterningApplicationManager property. By contrast, patterningApplication can be
        /// replaced through the public PatterningApplication setter.
        /// </summary>
        private readonly PatterningApplicationManager patterningApplicationManager;
        private IPatterningApplication patterningApplication;

        protected BeamType beamType;
        public BeamType BeamType
        {
            get { return this.beamType; }
            set { this.beamType = value; }
        }

        private Nullable<bool> enabled;
        public Nullable<bool> Enabled { get { return this.enabled; } set { this.enabled = value; } }

        protected Angle rotation;
        public Angle Rotation
        {
            set
            {
                this.rotation = value;
            }
            get
            {
                return this.rotation;
            }
        }

        public IGasDutyCycles GasDutyCycles
        {
            get; set;
        }

        protected string gasType;
        public string GasType
        {
            get { return this.gasType; }
            set { this.gasType = value; }
        }

        /// <summary>
        /// Backed by gisNeedlePosition, which is declared further down and is protected, so
        /// subclasses can set it directly.
        /// </summary>
        public string GISNeedlePosition
        {
            get { return this.gisNeedlePosition; }
            set { this.gisNeedlePosition = value; }
        }

        public string NozzleConfiguration { get; set; }

        public string PortNumber { get; set; }

        public string ApplicationGasses { get; set; }

        protected Rendario.Common.Quantities.Time refreshTime;
        public Rendario.Common.Quantities.Time RefreshTime
        {
            get
            {
                return this.refreshTime;
            }
            set
            {
                this.refreshTime = value;
            }
        }

        protected Nullable<int> passes;
        public Nullable<int> Passes
        {
            get
            {
                return this.passes;
            }
            set
            {
                this.passes = value;
            }
        }

        /// <summary>
        /// A plain settable identifier that nothing here assigns or checks, so keeping it unique is
        /// up to the caller.
        /// </summary>
        public int ID { get; set; }

        protected Common.Quantities.Time loopTime;

        public Rendario.Common.Quantities.Time LoopTime
        {
            get
            {
                return this.loopTime;
            }
            set
            {
                this.loopTime = value;
            }
        }

        protected Length blur;
        public Length Blur { get { return this.blur; } set { this.blur = value; } }
        protected Length defocus;
        public Length Defocus { get { return this.defocus; } set { this.defocus = value; } }
        protected Time dwellTime;
        public Time DwellTime
        {
            get { return this.dwellTime; }
            set { this.dwellTime = value; }
        }

        private Nullable<bool> isExclusionZone;
        public Nullable<bool> IsExclusionZone { get { return this.isExclusionZone; } set { this.isExclusionZone = value; } }
        protected string gisNeedlePosition;

        /// <summary>
        /// Leaves beamType at the enum's default until BeamType is set or a subclass uses the other
        /// constructor.
        /// </summary>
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

        public IPatterningApplication PatterningApplication
        {
            get { return this.patterningApplication; }
            set { this.patterningApplication = value; }
        }

        protected PatterningApplicationManager PatterningApplicationManager
        {
            get { return this.patterningApplicationManager; }
        }

        /// <summary>
        /// Wraps each number in a Length and forwards to the abstract overload, so subclasses
        /// implement the offset only once. Example: AddOffset(5, -3) on a circle centred at (10,
        /// 20) moves it to (15, 17).
        /// </summary>
        public void AddOffset(double x, double y)
        {
            this.AddOffset(new Length(x), new Length(y));
        }

        /// <summary>
        /// The subclasses shown implement this with MemberwiseClone, a shallow copy. Value fields
        /// are copied, but reference-typed members such as GasDutyCycles and the patterning
        /// application are shared with the original.
        /// </summary>
        public abstract object Clone();

        public abstract void AddOffset(Length x, Length y);
    }
}
