/*
 * Exposes a flip-stage service whose members are each built once in the constructor through
 * SalLogger.Create, from a session and an object-model name, and are then only read. The stage and
 * the five axis-set parameters take their names from the caller's object name, while the
 * quick-flip object uses a fixed name. Availability is reported as true unconditionally.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Makes the assumption that the stage currently loaded in the SEM
    /// is a flip stage, a stage that can be used repeatedly between the
    /// FIB chamber and the SEM chamber by the customer.
    /// </summary>
    internal class FlipStagePositioning : IFlipStagePositioning
    {
        /// <summary>
        /// These names are relative: each is appended to the constructor's objectName after a dot,
        /// so objectName Stage gives Stage.Options.FlipStageAxesLocked.
        /// </summary>
        private const string FlipStageAxesLockedObjectModelName = "Options.FlipStageAxesLocked";

        private const string FlipStageAxesReadableObjectModelName = "Options.FlipStageAxesReadable";

        private const string FlipStageAxesUnavailableObjectModelName = "Options.FlipStageAxesUnavailable";

        private const string FlipStageAxesWriteableObjectModelName = "Options.FlipStageAxesWriteable";

        private const string FlipStageAxesNotHomedObjectModelName = "Options.FlipStageAxesNotHomed";

        public FlipStagePositioning(ISessionInformation sessionInfo, string objectName)
        {
            // The stage object uses objectName itself, without any suffix.
            this.Stage = SalLogger.Create<ActiveStageWrapper, IActiveStage>(sessionInfo, objectName);

            var objectModelName = $"{objectName}.{FlipStageAxesLockedObjectModelName}";
            this.FlipStageLockedAxes = SalLogger.Create<StageAxesParameter, IFlipStageLockedAxes>(sessionInfo, objectModelName);

            objectModelName = $"{objectName}.{FlipStageAxesReadableObjectModelName}";
            this.FlipStageReadableAxes = SalLogger.Create<StageAxesParameter, IFlipStageReadableAxes>(sessionInfo, objectModelName);

            objectModelName = $"{objectName}.{FlipStageAxesUnavailableObjectModelName}";
            this.FlipStageUnavailableAxes = SalLogger.Create<StageAxesParameter, IFlipStageUnavailableAxes>(sessionInfo, objectModelName);

            objectModelName = $"{objectName}.{FlipStageAxesWriteableObjectModelName}";
            this.FlipStageWriteableAxes = SalLogger.Create<StageAxesParameter, IFlipStageWriteableAxes>(sessionInfo, objectModelName);

            objectModelName = $"{objectName}.{FlipStageAxesNotHomedObjectModelName}";
            this.FlipStageNotHomedAxes = SalLogger.Create<StageAxesParameter, IFlipStageNotHomedAxes>(sessionInfo, objectModelName);

            // Not prefixed with objectName, so every instance refers to the same object-model
            // name.
            this.QuickFlip = SalLogger.Create<QuickFlip, IQuickFlip>(sessionInfo, "Instrument.Options.AutomaticQuickFlip");
        }

        public bool IsAvailable => true;

        public IActiveStage Stage { get; private set; }

        public IFlipStageLockedAxes FlipStageLockedAxes { get; private set; }

        public IFlipStageNotHomedAxes FlipStageNotHomedAxes { get; private set; }

        public IFlipStageReadableAxes FlipStageReadableAxes { get; private set; }

        public IFlipStageUnavailableAxes FlipStageUnavailableAxes { get; private set; }

        public IFlipStageWriteableAxes FlipStageWriteableAxes { get; private set; }

        public IQuickFlip QuickFlip { get; private set; }
    }
}
