/*
 * Exposes a flip stage as a group of object model entries under one base name: an active stage
 * wrapper, five stage-axes parameters (locked, readable, unavailable, writable and not homed),
 * each behind its own interface, and a quick-flip control at a fixed absolute name. Each of these
 * is created once in the constructor and, with private setters, only read afterwards. Availability
 * is judged from the locked-axes parameter alone.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    internal class FlipStagePositioning
        : ObjectModelObject
        , IFlipStagePositioning
    {
        // SAL ObjectModel names
        private const string FlipStageAxesLockedObjectModelName         = "Options.FlipStageAxesLocked";
        private const string FlipStageAxesReadableObjectModelName       = "Options.FlipStageAxesReadable";
        private const string FlipStageAxesUnavailableObjectModelName    = "Options.FlipStageAxesUnavailable";
        private const string FlipStageAxesWriteableObjectModelName      = "Options.FlipStageAxesWriteable";
        private const string FlipStageAxesNotHomedObjectModelName       = "Options.FlipStageAxesNotHomed";
        
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FlipStagePositioning"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public FlipStagePositioning(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The stage wrapper uses objectName itself, while each axes parameter appends an
            // Options suffix to it.
            Stage = SalLogger.Create<ActiveStageWrapper, IActiveStage>(sessionInfo, objectName);

            // For objectName "Instrument.Positioning" this becomes
            // "Instrument.Positioning.Options.FlipStageAxesLocked"; the four names below follow
            // the same pattern.
            string fullyQualifiedName = $"{objectName}.{FlipStageAxesLockedObjectModelName}";
            FlipStageLockedAxes = SalLogger.Create<StageAxesParameter, IFlipStageLockedAxes>(sessionInfo, fullyQualifiedName);

            fullyQualifiedName = $"{objectName}.{FlipStageAxesReadableObjectModelName}";
            FlipStageReadableAxes = SalLogger.Create<StageAxesParameter, IFlipStageReadableAxes>(sessionInfo, fullyQualifiedName);

            fullyQualifiedName = $"{objectName}.{FlipStageAxesUnavailableObjectModelName}";
            FlipStageUnavailableAxes = SalLogger.Create<StageAxesParameter, IFlipStageUnavailableAxes>(sessionInfo, fullyQualifiedName);

            fullyQualifiedName = $"{objectName}.{FlipStageAxesWriteableObjectModelName}";
            FlipStageWriteableAxes = SalLogger.Create<StageAxesParameter, IFlipStageWriteableAxes>(sessionInfo, fullyQualifiedName);

            fullyQualifiedName = $"{objectName}.{FlipStageAxesNotHomedObjectModelName}";
            FlipStageNotHomedAxes = SalLogger.Create<StageAxesParameter, IFlipStageNotHomedAxes>(sessionInfo, fullyQualifiedName);

            // Uses an absolute name, independent of objectName.
            QuickFlip = SalLogger.Create<QuickFlip, IQuickFlip>(sessionInfo, "Instrument.Options.AutomaticQuickFlip");
        }

        #endregion

        /// <summary>
        /// Overrides the base availability with that of the locked-axes parameter. An
        /// InvalidCastException or NotSupportedException while reading it counts as unavailable;
        /// any other exception reaches the caller.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                try
                {
                    fx = FlipStageLockedAxes.IsAvailable;
                }
                catch (InvalidCastException)
                {
                    fx = false;
                }
                catch (NotSupportedException)
                {
                    fx = false;
                }

                return fx;
            }
        }

        /// <summary>
        /// The Stage, allows to flip, and access flipped stage tasks.
        /// </summary>
        public IActiveStage Stage { get; private set; }

        /// <summary>
        /// This locked-axes parameter is also the one the IsAvailable getter reads.
        /// </summary>
        public IFlipStageLockedAxes FlipStageLockedAxes { get; private set; }

        public IFlipStageNotHomedAxes FlipStageNotHomedAxes { get; private set; }

        public IFlipStageReadableAxes FlipStageReadableAxes { get; private set; }

        public IFlipStageUnavailableAxes FlipStageUnavailableAxes { get; private set; }

        public IFlipStageWriteableAxes FlipStageWriteableAxes { get; private set; }

        public IQuickFlip QuickFlip { get; private set; }
    }
}
