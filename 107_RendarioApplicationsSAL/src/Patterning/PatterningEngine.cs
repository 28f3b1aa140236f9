/*
 * Simulates a patterning engine in memory for one quad. It stores patterns in a list where each
 * pattern's ID is its index, and it fills in defaults for pattern parameters that are null.
 * Patterns enter through AddAndGetID, and the ID it returns is what SetPatternParametersToServer
 * and GetPatternParametersFromServer use later. Every Execute overload runs Exec on the caller's
 * thread, which steps ten times, can rescan the drift-correction image, raises
 * PreciseProgressChanged and polls the pause and abort flags. Pause, TryPause, Resume, TryResume
 * and Abort only set those flags, so they act on a run only when called from another thread while
 * Exec loops; State is read from the same flags.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.CoordinateConversion;
using System.Threading;
using Rendario.Common.Metadata;
using Rendario.Common.SAL;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// This is the Patterning Engine. 
    /// </summary>
    class PatterningEngine : IPatterningEngine, IPatterningEngineDirectControl
    {
        /// <summary>
        /// The quad used by the three-argument constructor. PatterningFunctionGroup caches its
        /// default engine under quad 0.
        /// </summary>
        private const int DefaultQuadIndex = 0;
        
        ISALConfiguration configuration;

        IPatternFactory patternFactory;
        /// <summary>
        /// Built once per engine for its quad. Exec calls RescanImage on it at each step while its
        /// Enabled property is true.
        /// </summary>
        PatterningWithDriftCorrection patterningWithDriftCorrection;
        IPatterningPartialRun partialRun;

        IDirectControl directControl;
        
        /// <summary>
        /// The pattern store, where each pattern's ID is its index. Only RemoveAllPatterns takes
        /// entries out, and it clears all of them, so the IDs of stored patterns stay valid until
        /// then.
        /// </summary>
        List<IPattern> patternList;
        
        /// <summary>
        /// Set by Pause and cleared by Resume. It is separate from isTryPaused, so a run held by
        /// both calls continues only after both Resume and TryResume.
        /// </summary>
        bool isPaused;
        /// <summary>
        /// Set by Abort. Exec clears it on entry, so an Abort issued before Execute has no effect
        /// on the next run.
        /// </summary>
        bool isAborted;
        bool isTryPaused;
        /// <summary>
        /// True only while Exec is looping. State reads it to tell a running engine from an idle
        /// one.
        /// </summary>
        bool execute;
        /// <summary>
        /// Only stored and returned through Mode; Exec does not read it.
        /// </summary>
        PatterningMode mode;

        public PatterningEngine(IMicroscope microscope, ISALConfiguration configuration, IPatternFactory patternFactory)
            : this(microscope, configuration, patternFactory, DefaultQuadIndex)
        {
        }
        
        public PatterningEngine(IMicroscope microscope, ISALConfiguration configuration, IPatternFactory patternFactory, int quadIndex)
        {
            this.configuration = configuration;
            this.patternFactory = patternFactory;
            // The microscope is dereferenced here, so passing null throws NullReferenceException
            // at construction.
            this.patterningWithDriftCorrection = new PatterningWithDriftCorrection(microscope.Imaging, quadIndex);

            this.directControl = SalLogger.Create<DirectControl, IDirectControl>();

            patternList = new List<IPattern>();
        }

        public IPatterningWithDriftCorrection DriftCorrectedMilling
        {
            get { return patterningWithDriftCorrection; }
        }

        public IPatterningPartialRun PartialRun
        {
            get { return partialRun; }
        }

        public IDirectControl DirectControl
        {
            get { return directControl; }
        }

        public void Add(IPattern pattern)
        {
        }

        public int AddAndGetID(IPattern pattern)
        {
            // The new ID is the count before insertion. On an empty list the first pattern gets 0
            // and the next gets 1, and numbering restarts at 0 after RemoveAllPatterns. The ID is
            // written onto the pattern object itself, so an instance added twice keeps the later
            // ID.
            int id = pattern.ID = patternList.Count;

            patternList.Add(pattern);

            return id;
        }

        public IPatternList GetAllPatterns()
        {
            return new PatternList();
        }

        public void RemoveAllPatterns()
        {
            // After this, every earlier ID is out of range and GetPatternParametersFromServer
            // throws for it.
            patternList.Clear();
        }

        public void Execute(IPatternList patterningCollection, PatterningMode patterningMode, bool preservePatternList)
        {
            // Each of the three Execute overloads runs the same loop without using its arguments.
            // The call blocks the caller for about three seconds unless the run is aborted.
            Exec();
        }

        public void Execute(PatterningMode patterningMode)
        {
            Exec();
        }

        public void Execute(IPatternList patternList, PatterningMode patterningMode)
        {
            Exec();
        }

        private void Exec()
        {
            // Only the abort flag is reset. A Pause issued before Execute therefore holds the run
            // after the first progress report.
            execute = true;
            isAborted = false;
            for (int progress = 0; progress != 10; ++progress)
            {
                // The sleep comes first, so each of the ten steps takes at least 300 ms before the
                // rescan and the progress report.
                Thread.Sleep(300);
                if (this.patterningWithDriftCorrection.Enabled)
                {
                    // Passes the step index, 0 through 9, to the rescan.
                    this.patterningWithDriftCorrection.RescanImage(progress);
                }
                // Progress is step divided by ten: step 3 reports 0.3. The loop ends after step 9,
                // so 0.9 is the highest value ever sent.
                PatternEnginePreciseProgressChanged(progress/10.0);
                if (isAborted)
                {
                    // Logged before the throw, so the log keeps the abort even if the caller
                    // swallows the exception.
                    SALPatterningAbortedException exp = new SALPatterningAbortedException();
                    SalLogger.LogException(exp, "");
                    // On abort the method clears execute before it throws, so State reports Idle
                    // once the run has ended.
                    execute = false;
                    throw exp;
                }
                // Polls every 300 ms while either pause flag is set. The abort check inside lets
                // an aborted run that is paused still end with SALPatterningAbortedException.
                while (isPaused || isTryPaused)
                {
                    Thread.Sleep(300);
                    if (isAborted)
                    {
                        SALPatterningAbortedException exp = new SALPatterningAbortedException();
                        SalLogger.LogException(exp, "");
                        execute = false;
                        throw exp;
                    }
                }
            }

            // Reached only when all ten steps finish without an abort.
            execute = false;
        }

        private void PatternEnginePreciseProgressChanged(double progress)
        {
            // Handlers run synchronously on Exec's thread, so a slow handler lengthens every step.
            if (PreciseProgressChanged != null)
                PreciseProgressChanged(this, new Rendario.EventArgs<double>(progress));
        }

        public void Pause()
        {
            try
            {
                // Exec sees this flag at its next pause check, which comes after the current
                // step's sleep, rescan and progress report.
                isPaused = true;
            }
            catch (Exception exp)
            {
                SALPatterningException sp_exp = new SALPatterningException("Cannot pause patterning", exp);
                SalLogger.LogException(sp_exp, "");
                throw sp_exp;
            }
        }

        public bool TryPause()
        {
            // Always reports success. While only this flag holds the run, State still reports
            // Patterning, because State reads only isPaused.
            isTryPaused = true;
            return true;
        }

        public void Resume()
        {
            try
            {
                // Clears only the flag that Pause sets; a run also held by TryPause stays held.
                isPaused = false;
            }
            catch (Exception exp)
            {
                SALPatterningException sp_exp = new SALPatterningException("Cannot resume patterning", exp);
                SalLogger.LogException(sp_exp, "");
                throw sp_exp;
            }
        }

        public bool TryResume()
        {
            // Clears only the try-pause flag; a run also held by Pause stays held.
            isTryPaused = false;
            return true;
        }

        public void Abort()
        {
            try
            {
                // Exec sees this after the current step, or within 300 ms while paused. It then
                // throws SALPatterningAbortedException to the caller of Execute, not to the caller
                // of Abort.
                isAborted = true;
            }
            catch (Exception exp)
            {
                SALPatterningException sp_exp = new SALPatterningException("Cannot abort patterning", exp);
                SalLogger.LogException(sp_exp, "");
                throw sp_exp;
            }
        }
        public void CleaningCrossSectionMoveToNextLine()
        {
        }

        public PatterningMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }

        public PatterningEngineState State
        {
            get
            {
                // When execute is false the result is Idle, whatever the pause flags say. Only
                // isPaused makes the state Paused.
                if (execute && isPaused)
                {
                    return PatterningEngineState.Paused;
                }
                else if (execute && !isPaused)
                {
                    return PatterningEngineState.Patterning;
                }
                else
                    return PatterningEngineState.Idle;
            }
        }

        public event EventHandler<Rendario.EventArgs<PatterningEngineState>> StateChanged;
        private void RaiseStateChanged()
        {
            if (StateChanged != null)
            {
                // Sends Idle as the argument on every raise.
                StateChanged(this, new Rendario.EventArgs<PatterningEngineState>(PatterningEngineState.Idle));
            }
        }

        private void RaiseProgressChanged()
        {
            if (ProgressChanged != null)
            {
                // Sends 100 as the argument on every raise.
                ProgressChanged(this, new Rendario.EventArgs<int>(100));
            }
        }

        public event EventHandler<Rendario.EventArgs<int>> ProgressChanged;
        public event EventHandler<Rendario.EventArgs<double>> PreciseProgressChanged;

        public void DoStartPatterning(IPatternList patternList, PatterningMode patterningMode)
        {
            
        }

        public void DoPausePatterning()
        {
        }

        public void DoResumePatterning()
        {
        }

        public void ResetPatterningEngine(bool resetAllParameters = true)
        {
        }

        public void DoAbortPatterning()
        {
        }

        public IPattern UpdatePatternParameters(IPattern update, IPattern patternWithUpdatedValues)
        {
            // Returns the first argument as given; the second argument is not read.
            return update;
        }

        public void SetPatternParametersToServer(IPattern pattern)
        {
            // The pattern's ID must be in the range 0 to Count-1, or the List indexer throws
            // ArgumentOutOfRangeException. The slot then holds the passed instance in place of the
            // one added earlier.
            patternList[pattern.ID] = pattern;
        }

        public List<PatternImagePoint> GetPatternImagePoints(IPattern pattern, BeamType beamType)
        {
            // Returns the same five points on every call, whatever the pattern and beam type. The
            // first is a blanked point at the origin, followed by unblanked points at (0,0),
            // (1,0), (0,1) and (1,1).
            List<PatternImagePoint> forTest = new List<PatternImagePoint>()
            {
                new PatternImagePoint() { X = 0, Y = 0, BeamBlank = true },
                new PatternImagePoint() { X = 0, Y = 0, BeamBlank = false },
                new PatternImagePoint(){X = 1, Y = 0, BeamBlank = false},
                new PatternImagePoint(){X = 0, Y = 1, BeamBlank = false},
                new PatternImagePoint(){X = 1, Y = 1, BeamBlank = false},
                
            };
            
            return forTest;
        }

        public IPattern GetPatternParametersFromServer(int ID)
        {
            // With Count 3, IDs 0 to 2 pass and 3 throws. On an empty list Count-1 is -1, so every
            // non-negative ID throws. A negative ID passes this check, and the list indexer then
            // throws ArgumentOutOfRangeException.
            if (ID > patternList.Count - 1)
            {
                throw new SALPatterningException("The requested pattern doesn't exist.");
            }
            else
            {
                IPattern pattern = patternList[ID];
                // Defaults are written onto the stored instance itself, so the pattern in the list
                // keeps them after this call.
                InitializeNullPatternParameters(pattern);
                return pattern;
            }
        }
        
        /// <summary>
        /// Initializes all null-property patterns to default values.
        /// </summary>
        /// <param name="pattern"></param>
        private void InitializeNullPatternParameters(IPattern pattern)
        {
            // Each type check stands alone rather than as an else-if. A pattern matching several
            // of these types goes through every matching block in this order. Each assignment is
            // guarded by a null check, so a value set by an earlier block is kept.
            if (pattern is Pattern)
            {
                Pattern pattern1 = pattern as Pattern;
                if (pattern1.Blur == null) pattern1.Blur = new Length(0);
                if (pattern1.Defocus == null) pattern1.Defocus = new Length(0);
                if (pattern1.DwellTime == null) pattern1.DwellTime = new Time(0);
                if (pattern1.Enabled == null) pattern1.Enabled = true;
                if (pattern1.GasDutyCycles == null) pattern1.GasDutyCycles = new GasDutyCycles(0);
                if (pattern1.GasType == null) pattern1.GasType = String.Empty;
                if (pattern1.IsExclusionZone == null) pattern1.IsExclusionZone = false;
                if (pattern1.LoopTime == null) pattern1.LoopTime = new Time(0);
                if (pattern1.Passes == null) pattern1.Passes = 0;
                if (pattern1.RefreshTime == null) pattern1.RefreshTime = new Time(0);
                if (pattern1.Rotation == null) pattern1.Rotation = new Angle(0);
            }
            if (pattern is PatternBitmap)
            {
                PatternBitmap pattern2 = pattern as PatternBitmap;
                if (pattern2.Filename == null) pattern2.Filename = String.Empty;
                if (pattern2.FixedAspectRatio == null) pattern2.FixedAspectRatio = false;
            }
            if (pattern is PatternCircle)
            {
                PatternCircle pattern3 = pattern as PatternCircle;
                if (pattern3.CenterLocation == null) pattern3.CenterLocation = new Point<Length>();
                if (pattern3.OuterDiameter == null) pattern3.OuterDiameter = new Length(0);
                if (pattern3.InnerDiameter == null) pattern3.InnerDiameter = new Length(0);
                if (pattern3.Defocus == null) pattern3.Defocus = new Length(0);
                if (pattern3.Overlap == null) pattern3.Overlap = new Point<Percent>(new Percent(0), new Percent(0));
                if (pattern3.Pitch == null) pattern3.Pitch = new Point<Length>(new Length(0), new Length(0));
                if (pattern3.Area == null) pattern3.Area = new Area(0);
                if (pattern3.RelativeInteractionDiameter == null) pattern3.RelativeInteractionDiameter = new Percent(0);
                if (pattern3.ScanType == null) pattern3.ScanType = CircularScanType.Concentric;
                if (pattern3.ScanDirection == null) pattern3.ScanDirection = CircularScanDirection.CounterClockwise;
                if (pattern3.OverlapRadial == null) pattern3.OverlapRadial = new Percent(0);
                if (pattern3.OverlapTangential == null) pattern3.OverlapTangential = new Percent(0);
                if (pattern3.PitchRadial == null) pattern3.PitchRadial = new Length(0);
                if (pattern3.PitchTangential == null) pattern3.PitchTangential = new Length(0);
            }
            if (pattern is PatternCleaningCrossSection)
            {
                PatternCleaningCrossSection pattern4 = pattern as PatternCleaningCrossSection;
                if (pattern4.LastLineMultiplier == null) pattern4.LastLineMultiplier = 0;
            }
            if (pattern is PatternLine)
            {
                PatternLine pattern5 = pattern as PatternLine;
                if (pattern5.StartPosition == null) pattern5.StartPosition = new Point<Length>();
                if (pattern5.EndPosition == null) pattern5.EndPosition = new Point<Length>();
                if (pattern5.Depth == null) pattern5.Depth = new Length(0);
                if (pattern5.Lenght == null) pattern5.Lenght = new Length(0);
                if (pattern5.Overlap == null) pattern5.Overlap = new Percent(0);
                if (pattern5.Pitch == null) pattern5.Pitch = new Length(0);
                if (pattern5.RelativeInteractionDiameter == null) pattern5.RelativeInteractionDiameter = new Percent(0);
            }
            if (pattern is PatternPolygon)
            {
                PatternPolygon pattern6 = pattern as PatternPolygon;
                // List properties get empty lists rather than null, so callers can iterate over
                // them without a null check.
                if (pattern6.Points == null) pattern6.Points = new List<Point<Length>>();
                if (pattern6.Defocus == null) pattern6.Defocus = new Length(0);
                if (pattern6.Area == null) pattern6.Area = new Area(0);
                if (pattern6.Overlap == null) pattern6.Overlap = new Point<Percent>(new Percent(0), new Percent(0));
                if (pattern6.Pitch == null) pattern6.Pitch = new Point<Length>(new Length(0), new Length(0));
                if (pattern6.ScanType == null) pattern6.ScanType = PolygonScanType.Serpentine;
                if (pattern6.CenterLocation == null) pattern6.CenterLocation = new Point<Length>(new Length(0), new Length(0));
                if (pattern6.ScanDirection == null) pattern6.ScanDirection = RectangularScanDirection.VerticalBottomToTop;
                if (pattern6.LastLineMultiplier == null) pattern6.LastLineMultiplier = 0;
                if (pattern6.CrossSectionMill == null) pattern6.CrossSectionMill = false;
                if (pattern6.MultiScanPassCount == null) pattern6.MultiScanPassCount = 0;
                if (pattern6.ScanRatio == null) pattern6.ScanRatio = 0;
            }
            if (pattern is PatternRegularCrossSection)
            {
                PatternRegularCrossSection pattern7 = pattern as PatternRegularCrossSection;
                if (pattern7.ScanMethod == null) pattern7.ScanMethod = RCSScanMethod.Serpentine;
                if (pattern7.MultiScanPassCount == null) pattern7.MultiScanPassCount = 0;
                if (pattern7.ScanRatio == null) pattern7.ScanRatio = 0;
            }
            if (pattern is PatternShape)
            {
                PatternShape pattern8 = pattern as PatternShape;
                if (pattern8.TotalTime == null) pattern8.TotalTime = new Time(0);
                if (pattern8.VolumePerDose == null) pattern8.VolumePerDose = new VolumeChargeDensity(0);
                if (pattern8.SaturationSputterRate == null) pattern8.SaturationSputterRate = 0;
                if (pattern8.InteractionDiameter == null) pattern8.InteractionDiameter = new Length(0);
                if (pattern8.TotalDiameter == null) pattern8.TotalDiameter = new Length(0);
                if (pattern8.MaximumDosePerArea == null) pattern8.MaximumDosePerArea = new ElectricFluxDensity(0);
                if (pattern8.SaturationCurrentDensity == null) pattern8.SaturationCurrentDensity = new SurfaceCurrentDensity(0);
                if (pattern8.TotalVolumeSputterRate == null) pattern8.TotalVolumeSputterRate = new VolumeFlowRate(0);
                if (pattern8.Dose == null) pattern8.Dose = new ElectricFluxDensity(0);
                if (pattern8.EndpointDetectionEnabled == null) pattern8.EndpointDetectionEnabled = false;
                if (pattern8.LayerCount == null) pattern8.LayerCount = 0;
            }
            if (pattern is PatternStream)
            {
                PatternStream pattern9 = pattern as PatternStream;
                // As with the polygon points, a null point list becomes an empty list.
                if (pattern9.PointPattern == null) pattern9.PointPattern = new List<PatternPoint>();
            }
            if (pattern is PatternStreamFile)
            {
                PatternStreamFile pattern10 = pattern as PatternStreamFile;
                if (pattern10.Filename == null) pattern10.Filename = String.Empty;
                if (pattern10.CenterLocation == null) pattern10.CenterLocation = new Point<Length>();        
                if (pattern10.TotalTime == null) pattern10.TotalTime = new Time(0);
            }
            if (pattern is RectangularPattern)
            {
                RectangularPattern pattern11 = pattern as RectangularPattern;
                // Point properties get a new Point<Length>() wherever it is constructed without
                // arguments, both here and in the earlier blocks.
                if (pattern11.CenterLocation == null) pattern11.CenterLocation = new Point<Length>();
                if (pattern11.Size == null) pattern11.Size = new Point<Length>();
                if (pattern11.Depth == null) pattern11.Depth = new Length(0);
                if (pattern11.Area == null) pattern11.Area = new Area(0);
                if (pattern11.Overlap == null) pattern11.Overlap = new Point<Percent>(new Percent(0), new Percent(0));
                if (pattern11.Pitch == null) pattern11.Pitch = new Point<Length>(new Length(0), new Length(0));
                if (pattern11.RelativeInteractionDiameter == null) pattern11.RelativeInteractionDiameter = new Percent(0);
                if (pattern11.ScanType == null) pattern11.ScanType = RectangularScanType.Serpentine;
                if (pattern11.ScanDirection == null) pattern11.ScanDirection = RectangularScanDirection.VerticalBottomToTop;
            }
        }

        public void StartMultiplePasses(PatterningMode patterningMode, int passes)
        {
        }

        public void RunLinesAndPause(PatterningMode patterningMode, int lines)
        {
        }
    }
}
