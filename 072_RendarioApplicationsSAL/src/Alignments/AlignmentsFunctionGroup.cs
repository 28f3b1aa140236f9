using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// This class is responsible for controlling the all the alignments functions of the microscope.
    /// </summary>
    public class AlignmentsFunctionGroup : FunctionGroup, IAlignments
    {
        /// <summary>
        /// All fields except magnificationCalibrationAlignment are set once by
        /// InitializeAlignmentsFunctionGroup; that one is created on first read of its property.
        /// </summary>
        private IMagCalCorrectionsTable magCalCorrectionsTable;
        private IMagnificationCalibrationAlignment magnificationCalibrationAlignment;
        private IElectronOpticsAlignment electronOpticsAlignment;
        private IIonOpticsAlignments ionOpticsAlignment;
        private ICutEdgeCalibration cutEdgeCalibration;
        private IOptionsAlignments optionsAlignments;
        private IVacuumAlignments vacuumAlignments;
        private IImagingAlignments imagingAlignments;
        private IPositioningAlignments positioningAlignments;
        private IExchangeAlignments exchangeAlignments;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlignmentsFunctionGroup"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="sessionInfo">The session info.</param>
        public AlignmentsFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // Runs after the base constructor, so the base Initialize override must not rely on
            // these fields; here it is empty.
            InitializeAlignmentsFunctionGroup(configuration, sessionInfo);
        }

        /// <summary>
        /// Initialize the group
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="sessionInfo"></param>
        public void InitializeAlignmentsFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            // Each alignment is bound to an object model path; the path string must match the
            // instrument's object model exactly or the wrapper will not reach its node.
            electronOpticsAlignment = SalLogger.Create<ElectronOpticsAlignments, IElectronOpticsAlignment>(sessionInfo,
                "Instrument.Alignments.Optics");

            // Ion optics is constructed directly and then passed to SalLogger.Wrap, unlike the
            // other groups, which SalLogger.Create builds and wraps in one step.
            ionOpticsAlignment = new IonOpticsAlignments(sessionInfo, "Instrument.Alignments.IonOptics");
            SalLogger.Wrap(ionOpticsAlignment);

            // The cut edge calibration path sits beneath the ion optics path used above.
            cutEdgeCalibration = SalLogger.Create<CutEdgeCalibration, ICutEdgeCalibration>(sessionInfo,
                "Instrument.Alignments.IonOptics.CutEdgeCalibration");

            optionsAlignments = SalLogger.Create<OptionsAlignments, IOptionsAlignments>(sessionInfo, "Instrument.Alignments.Options");
            vacuumAlignments = SalLogger.Create<VacuumAlignments, IVacuumAlignments>(sessionInfo, "Instrument.Alignments.Vacuum");
            imagingAlignments = SalLogger.Create<ImagingAlignments, IImagingAlignments>(sessionInfo, "Instrument.Alignments.Imaging");
            // The corrections table is plainly constructed with no session or path, so it does not
            // go through SalLogger.
            magCalCorrectionsTable = new MagCalCorrectionsTable();
            // Calling InitializeAlignmentsFunctionGroup again replaces every object built here
            // with a new instance; callers holding earlier references keep the old ones.
            positioningAlignments = SalLogger.Create<PositioningAlignments, IPositioningAlignments>(sessionInfo, "Instrument.Alignments.Positioning");
            exchangeAlignments = SalLogger.Create<ExchangeAlignments, IExchangeAlignments>(sessionInfo, "Instrument.Alignments.Exchange");
        }

        /// <summary>
        /// Implement the abstract Initialize method.
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Gets the Alignments Ion Optics.
        /// </summary>
        /// <value>The Alignments Ion Optics.</value>
        public IIonOpticsAlignments IonOpticsAlignments
        {
            get
            {
                return ionOpticsAlignment;
            }
        }

        /// <summary>
        /// Gets the magnification calibration alignment
        /// </summary>
        public IMagnificationCalibrationAlignment MagnificationCalibrationAlignment
        {
            get
            {
                // Lazy creation without locking, so two threads reading at the same time can each
                // build an instance, and the last assignment wins.
                if (magnificationCalibrationAlignment == null)
                {
                    // Uses the SessionInfo held by the base class, so this property depends on the
                    // base constructor having stored it.
                    magnificationCalibrationAlignment = new MagnificationCalibrationAlignment(this.SessionInfo);
                }
                return magnificationCalibrationAlignment;
            }
        }

        /// <summary>
        /// Gets the Alignments Electron Optics
        /// </summary>
        public IElectronOpticsAlignment ElectronOpticsAlignment
        {
            get
            {
                return electronOpticsAlignment;
            }
        }

        /// <summary>
        /// Gets the cut edge calibration alignment
        /// </summary>
        public ICutEdgeCalibration CutEdgeCalibration
        {
            get
            {
                return cutEdgeCalibration;
            }
        }

        /// <summary>
        /// Gets the options alignment
        /// </summary>
        public IOptionsAlignments OptionsAlignments
        {
            get
            {
                return optionsAlignments;
            }
        }

        /// <summary>
        /// Gets the vacuum alignment
        /// </summary>
        public IVacuumAlignments VacuumAlignments
        {
            get
            {
                return vacuumAlignments;
            }
        }

        /// <summary>
        /// Gets the imaging alignment
        /// </summary>
        public IImagingAlignments ImagingAlignment
        {
            get
            {
                return imagingAlignments;
            }
        }

        /// <summary>
        /// Gets the MagCal corrections table access
        /// </summary>
        public IMagCalCorrectionsTable MagCalCorrectionsTable
        {
            get
            {
                return magCalCorrectionsTable;
            }
        }

        public IPositioningAlignments PositioningAlignments
        {
            get
            {
                return positioningAlignments;
            }
        }

        public IExchangeAlignments ExchangeAlignments
        {
            get
            {
                return exchangeAlignments;
            }
        }
    }
}
