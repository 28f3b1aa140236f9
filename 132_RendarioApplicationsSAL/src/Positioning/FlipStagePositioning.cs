/*
 * Exposes the flip stage through the object model: an active-stage wrapper, five stage-axis masks
 * (locked, readable, unavailable, writeable, not homed) and a quick-flip object. The constructor
 * creates all of them once, each through SalLogger.Create. IsAvailable depends on the locked-axes
 * mask alone. The properties have private setters and are assigned only in the constructor.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    class FlipStagePositioning : ObjectModelObject, IFlipStagePositioning, IIsAvailable
    {
        #region Object Model Access

        private const string FlipStageAxesLockedObjectModelName = "Options.FlipStageAxesLocked";
        private const string FlipStageAxesReadableObjectModelName = "Options.FlipStageAxesReadable";
        private const string FlipStageAxesUnavailableObjectModelName = "Options.FlipStageAxesUnavailable";
        private const string FlipStageAxesWriteableObjectModelName = "Options.FlipStageAxesWriteable";
        private const string FlipStageAxesNotHomedObjectModelName = "Options.FlipStageAxesNotHomed";
        #endregion

        public FlipStagePositioning(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.Stage = SalLogger.Create<ActiveStageWrapper, IActiveStage>(sessionInfo, objectName);
            // Child names are built from objectName, e.g. "Instrument.Positioning" gives
            // "Instrument.Positioning.Options.FlipStageAxesLocked". All five masks use
            // StageAxesParameter behind different interfaces.
            string newObjectModelName = string.Format("{0}.{1}", objectName, FlipStageAxesLockedObjectModelName);
            this.FlipStageLockedAxes = SalLogger.Create<StageAxesParameter, IFlipStageLockedAxes>(sessionInfo, newObjectModelName);
            newObjectModelName = string.Format("{0}.{1}", objectName, FlipStageAxesReadableObjectModelName);
            this.FlipStageReadableAxes = SalLogger.Create<StageAxesParameter, IFlipStageReadableAxes>(sessionInfo, newObjectModelName);
            newObjectModelName = string.Format("{0}.{1}", objectName, FlipStageAxesUnavailableObjectModelName);
            this.FlipStageUnavailableAxes = SalLogger.Create<StageAxesParameter, IFlipStageUnavailableAxes>(sessionInfo, newObjectModelName);
            newObjectModelName = string.Format("{0}.{1}", objectName, FlipStageAxesWriteableObjectModelName);
            this.FlipStageWriteableAxes = SalLogger.Create<StageAxesParameter, IFlipStageWriteableAxes>(sessionInfo, newObjectModelName);
            newObjectModelName = string.Format("{0}.{1}", objectName, FlipStageAxesNotHomedObjectModelName);
            this.FlipStageNotHomedAxes = SalLogger.Create<StageAxesParameter, IFlipStageNotHomedAxes>(sessionInfo, newObjectModelName);
            // Unlike the axis masks, quick flip uses a fixed full path that does not depend on
            // objectName.
            this.QuickFlip = SalLogger.Create<QuickFlip, IQuickFlip>(sessionInfo, "Instrument.Options.AutomaticQuickFlip");
        }

		public override bool IsAvailable
		{
			get
			{
				// Availability is that of the locked-axes parameter. An InvalidCastException or
				// NotSupportedException while reading it counts as unavailable, and any other
				// exception propagates.
				try
				{
					this.eq = this.FlipStageLockedAxes.IsAvailable;	
				}
				catch (System.InvalidCastException)
					{
						this.eq= false;	
					}
				catch (System.NotSupportedException)
					{
						this.eq= false;
					}				
				return this.eq;
			}
		}
		#region IFlipStage Members

        /// <summary>
        /// Created from the same objectName as this object, not from a child path.
        /// </summary>
        public IActiveStage Stage
        {
            get;
            private set;
        }

        public IFlipStageLockedAxes FlipStageLockedAxes
        {
            get;
            private set;
        }

        public IFlipStageNotHomedAxes FlipStageNotHomedAxes
        {
            get;
            private set;
        }

        public IFlipStageReadableAxes FlipStageReadableAxes
        {
            get;
            private set;
        }

        public IFlipStageUnavailableAxes FlipStageUnavailableAxes
        {
            get;
            private set;
        }

        public IFlipStageWriteableAxes FlipStageWriteableAxes
        {
            get;
            private set;
        }

        public IQuickFlip QuickFlip
        {
            get;
            private set;
        }

		#endregion
	}
}
