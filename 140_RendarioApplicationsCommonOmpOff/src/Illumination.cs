using System.Drawing;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Drawing;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;
using Rendario.Types;
using Condenser2Mode = Rendario.Applications.Common.Omp.Interface.CondenserMode;
using Condenser2SubMode = Rendario.Applications.Common.Omp.Interface.CondenserSubMode;
using IlluminationMode2 = Rendario.Applications.Common.Omp.Interface.IlluminationMode;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Provides access to the illumination properties of the instrument and to control them.
    /// This includes all beam control, like setting the mode (TEM, STEM, ...), and illumination settings (condenser lenses...) as well.
    /// </summary>
    internal class Illumination : OmpBaseOffline, IIllumination
    {
        /// <summary>
        /// Kept so the condenser setters can check the lens count on every change, not only at
        /// construction.
        /// </summary>
        private readonly IConfiguration _configuration;
        private CondenserMode _condenserMode;
        private CondenserSubMode _condenserSubMode;
        private double _stemFocus;
        private double _stemDefocus;


        /// <summary>
        /// Initializes a new instance of the <see cref="T:Illumination"/> class.
        /// </summary>
        public Illumination(IConfiguration configuration)
        {
            _configuration = configuration;

            // Every instance starts in parallel crossover whatever the lens system, so callers
            // reading C2Crossover before setting it get a defined value.
            C2Crossover = C2CrossoverMode.CrossoverParallel;
            // Any lens system other than TwoLens is treated as three lenses here, so an unknown or
            // future value starts in ThreeLenses with C3Focused.
            if (configuration.CondenserLensSystem == CondenserLensSystem.TwoLens)
            {
                _condenserMode = CondenserMode.TwoLenses;
                _condenserSubMode = CondenserSubMode.Defaulted;
            }
            else
            {
                _condenserMode = CondenserMode.ThreeLenses;
                _condenserSubMode = CondenserSubMode.C3Focused;
            }
            
            // Spot sizes are one-based in this simulation; index 1 is the lower bound of the 1..11
            // range returned by GetSpotSizeRange.
            SpotSizeIndex = 1;
            // Read from the offline configuration, so OfflineConfiguration.CreateConfiguration
            // must have run before any Illumination is built.
            IlluminationMode = OfflineConfiguration.InitialIlluminationMode;
        }

        /// <summary>
        /// Gets/Sets the column for which this optics belongs to.
        /// </summary>
        public Column Column { get; set; }

        /// <summary>
        /// Gets/Sets the shift of gun
        /// </summary>
        public Vector AlignGunShift { get; set; }
        
        /// <summary>
        /// Gets/Sets the tilt alignment of gun
        /// </summary>
        public Vector AlignGunTilt { get; set; }

        /// <summary>
        /// Gets or sets the position of the beam shift knobs representing the shift of the beam at the pivot points of the corresponding beam tilt knobs.
        /// </summary>
        public SizeF BeamAlignmentShift { get; set; }

        /// <summary>
        /// Gets or sets the position of the first beam tilt knobs representing the first tilt of the beam.
        /// </summary>
        public SizeF BeamAlignmentTilt { get; set; }

        /// <summary>
        /// Gets the beam convergence, according to beam convergence range.
        /// </summary>
        public virtual RangeData<double> BeamConvergenceRange { get; set; }

        /// <summary>
        /// Gets/Sets the convergence angle of the illumination in radian.
        /// </summary>
        public double BeamConvergence { get; set; }

        /// <summary>
        /// Gets or sets the position of the beam shift knobs representing perpendicular correction for beam tilt.
        /// </summary>
        public SizeF BeamDeflectionPerpendicularCorrection { get; set; }

        /// <summary>
        /// Gets or sets the position of the beam shift knobs representing the first tilt of the beam.
        /// </summary>
        public SizeF BeamLowerCorrection { get; set; }

        /// <summary>
        /// Gets or sets the position of the beam shift knobs representing the shift of the beam at the pivot points of the corresponding beam tilt knobs.
        /// </summary>
        public SizeF BeamShift { get; set; }

        /// <summary>
        /// Gets or sets the position at which the beam shift knobs shift the beam in µm in a pristine instrument schematic.
        /// </summary>
        public SizeF BeamShiftPivotPoint { get; set; }

        /// <summary>
        /// Gets or sets the position at which the beam tilt knobs tilt the beam in µm in a pristine instrument schematic.
        /// </summary>
        public SizeF BeamTiltPivotPoint { get; set; }

        /// <summary>
        /// Access the C2 lens's current strength setting.
        /// </summary>
        public C2CrossoverMode C2Crossover { get; set; }


        /// <summary>
        /// Gets or sets the current condenser mode of the TEM.
        /// </summary>
        /// <remarks>This function is usually only available if the instrument has three condenser lenses (see <see cref="SupportsThreeCondenserSystem"/>).</remarks>
        public CondenserMode CondenserMode
        {
            get => _condenserMode;
            set
            {
                // Only the ThreeLenses request is refused on a two-lens instrument; TwoLenses is
                // always accepted.
                if(_configuration.CondenserLensSystem == CondenserLensSystem.TwoLens && value == CondenserMode.ThreeLenses)
                {
                    throw new System.InvalidOperationException("Cannot set CondenserMode to ThreeLenses for an instrument that only has 2 condenser lenses.");
                }

                _condenserMode = value;

                // Switching to ThreeLenses forces the sub-mode back to Defaulted, so any sub-mode
                // chosen earlier is lost; switching to TwoLenses leaves the sub-mode untouched.
                if (_condenserMode == CondenserMode.ThreeLenses)
                {
                    _condenserSubMode = CondenserSubMode.Defaulted;
                }

                // Column is assigned after construction, so setting this before Column is set
                // throws NullReferenceException; the event fires even when the value did not
                // change.
                Column.FireColumnModeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the sub-parameter of the condenser lens system if it has three lenses.
        /// </summary>
        /// <remarks>This function is usually only available if the instrument has three condenser lenses (see <see cref="SupportsThreeCondenserSystem"/>).</remarks>
        public CondenserSubMode CondenserSubMode  
        {
            get => _condenserSubMode;
            set
            {
                // On a two-lens instrument only Defaulted may be set; every other sub-mode is
                // rejected before any state changes.
                if(_configuration.CondenserLensSystem == CondenserLensSystem.TwoLens && value != CondenserSubMode.Defaulted)
                {
                    throw new IlluminationException("Not possible to switch off/on C2 or C3 lens on a two lens system");
                }

                _condenserSubMode = value;

                // The sub-mode also drives the main mode: C3Focused implies three lenses, the two
                // C2C3 modes imply two lenses, and any other value keeps the current mode.
                switch (_condenserSubMode)
                {
                    case CondenserSubMode.C3Focused:
                        _condenserMode = CondenserMode.ThreeLenses;
                        break;

                    case CondenserSubMode.C2C3BothFocused: case CondenserSubMode.C2C3BothCalibrationZero: 
                        _condenserMode = CondenserMode.TwoLenses; 
                        break;
                    default:
                        break;
                }

                // Fires on every set, also when nothing changed, and needs Column to be assigned
                // first.
                Column.FireColumnModeChanged();
            }
        }


        public virtual bool HasCondenserStigmator => true;


        /// <summary>
        /// Gets/Sets the Condenser stigmator.
        /// It affects the whole condenser system, i.e. all condenser lenses are adjusted simultaneously.
        /// </summary>
        /// <returns>The stigmator coil ratios.</returns>
        public PointD CondenserStigmator { get; set; }

        /// <summary>
        /// Gets the spot size range in Rendario.Applications.Common.Omp.Interface. 
        /// </summary>
        [System.Obsolete("Use overload function with RangeData return type instead of min and max")]
        public void GetSpotSizeRange(out int minValue, out int maxValue)
        {
            // Kept in step with the RangeData overload below; change both bounds together.
            minValue= 1;
            maxValue = 11;
        }

        /// <inheritdoc/>
        public RangeData<int> GetSpotSizeRange()
        {
            return new RangeData<int>(1, 11);
        }

        /// <summary>
        /// Gets the position at which the gun tilt knobs tilt the beam in µm in a pristine instrument schematic.
        /// </summary>
        public Vector GunTiltPivotPoint { get; set; }

        /// <summary>
        /// Gets or sets the diameter of the illuminated area.
        /// It is only possible to activate this property if the microscope is in <see cref="OperationalMode.TEM"/> mode.
        /// </summary>
        public double IlluminatedAreaDiameter { get; set; }

        /// <summary>
        /// Gets or sets the illumination mode.
        /// This mode could not be set if micro-probe is activated.
        /// </summary>
        public IlluminationMode2 IlluminationMode { get; set; }

        /// <summary>
        /// Gets or sets the intensity of illumination.
        /// The range of minimum and maximum value is between 0.0 and 1.0.
        /// </summary>
        public double Intensity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the IntensityZoom enablement status
        /// </summary>
        public bool IsIntensityZoomEnabled { get; set; }



        /// <summary>
        /// Gets or sets the value of the mini condenser lens.
        /// Indirectly controls the beam convergence.
        /// If the value is 50% (=1.0), the probe is the largest.
        /// If the value is 100% (=2.0), the probe is small.
        /// </summary>
        public double MiniCondenser { get; set; }
        public ProbeMode ProbeMode { get; set; }

        /// <inheritdoc/>
        public double GetStemDefocus(StemFocusMechanism mechanism)
        {
            // The mechanism is ignored: every mechanism shares one defocus value with the
            // parameterless overloads.
            return _stemDefocus;
        }

        /// <inheritdoc/>
        public void SetStemDefocus(double value, StemFocusMechanism mechanism)
        {
            // Writes the same field as SetStemDefocus(double), so the two overloads can never
            // disagree.
            _stemDefocus = value;
        }

      

        /// <summary>
        /// Gets the list of spots.
        /// </summary>
        public Vector SpotList { get; set; }


        /// <summary>
        /// Gets or sets the size of the spot.
        /// </summary>
        /// <remarks>
        /// The C1 aperture must be in and the TEM far of focus, i.e. the Object aperture does not matter.
        /// </remarks>
        public uint SpotSizeIndex { get; set; }
        
        /// <summary>
        /// Stem illumination intensity in Ampere
        /// </summary>
        public double StemIntensity { get; set; }

        /// <summary>
        /// Gets or sets the magnification of the STEM images.
        /// </summary>
        public double StemMagnification { get; set; }

        /// <summary>
        /// Gets or sets the index of the STEM magnification.
        /// </summary>
        public int StemMagnificationIndex { get; set; }


        /// <inheritdoc/>
        public StemFocusMechanism StemFocusStrategy => StemFocusMechanism.GunLens;

        /// <inheritdoc/>
        public void SetStemDefocus(double value)
        {
            _stemDefocus = value;
        }

        /// <inheritdoc/>
        public double GetStemDefocus()
        {
            return _stemDefocus;
        }

        /// <inheritdoc/>
        public void SetStemFocus(double value)
        {
            // Focus and defocus are separate fields; setting one never changes the other.
            _stemFocus = value;

        }
        /// <inheritdoc/>
        public double GetStemFocus()
        {
            return _stemFocus;
        }
        

        /// <summary>
        /// Gets a value indicating whether the IntensityFocus can be set.
        /// </summary>
        public virtual bool IsIntensityFocusAvailable => true;

        /// <summary>
        /// Gets or sets the IntensityFocus. The range of minimum and maximum value is between 0.0 and 1.0.
        /// </summary>
        public double IntensityFocus { get; set; }


        /// <summary>
        /// Gets a value indicating whether the IntensityDefocus can be set.
        /// </summary>
        public virtual bool IsIntensityDefocusAvailable => true;

        /// <summary>
        /// Gets or sets the IntensityDefocus. The range of minimum and maximum value is between 0.0 and 1.0.
        /// </summary>
        public virtual double IntensityDefocus { get; set; }

        /// <summary>
        /// Resets the IntensityDefocus (value) to 0.0.
        /// </summary>
        public void ResetIntensityDefocus()
        {
            // Goes through the virtual property, so an override of IntensityDefocus also sees the
            // reset.
            IntensityDefocus = 0;
        }

        /// <summary>
        /// Gets the size of an aperture given as parameter.
        /// The result has the unit of radians.
        /// </summary>
        /// <param name="id">Aperture id</param>
        /// <returns>The size of the aperture</returns>
        public double GetApertureSize(ApertureMechanismId id)
        {
            // The enum's numeric value is used directly as a scale factor, so an id whose value is
            // 0 gives size 0. For example, value 2 gives 10 * 10e-6 * 2 = 2e-4 rad, since 10e-6 is
            // 1e-5.
            var sign = (int)id;
            return 10 * 10e-6 * sign;
        }

        /// <summary>
        /// Gets the name of an aperture as determined in the instrument model
        /// </summary>
        /// <param name="id">Aperture id</param>
        /// <returns>Aperture name</returns>
        public string GetApertureName(ApertureMechanismId id)
        {
            // Formats the enum name followed by "0", for example C2 becomes "C20"; an undefined
            // enum value formats as its number.
            return $"{id}0";
        }

        /// <summary>
        /// Gets the size of the C1 aperture
        /// </summary>
        public double C1ApertureSize => GetApertureSize(ApertureMechanismId.C1);

        /// <summary>
        /// Gets the size of the C2 aperture 
        /// </summary>
        public double C2ApertureSize => GetApertureSize(ApertureMechanismId.C2);

        /// <summary>
        /// Gets the size of the C3 aperture
        /// </summary>
        public double C3ApertureSize => GetApertureSize(ApertureMechanismId.C3);

        /// <summary>
        /// Gets the size of the objective aperture
        /// </summary>
        public double ObjApertureSize => GetApertureSize(ApertureMechanismId.OBJ);

        /// <summary>
        /// Gets the size of the SA aperture
        /// </summary>
        public double SaApertureSize => GetApertureSize(ApertureMechanismId.SA);

        public virtual bool HasGunStigmator => false;


        public double C2LensPercentage { get; set; } = 20.0;

        public double C3LensPercentage { get; set; } = 30.0;

        /// <summary>
        /// Whether tool supports getting the beam diameter from intensity.
        /// </summary>
        public virtual bool SupportsBeamDiameterFromIntensity => false;

        /// <summary>
        /// Callers should check SupportsBeamDiameterFromIntensity first, because this always
        /// throws.
        /// </summary>
        public double GetBeamDiameterFromIntensity(SharedObjects.Optics opticsSettings) => throw new System.NotSupportedException("This feature is not supported in offline.");
    }
}
