/*
 * Object-model wrapper for the active stage that reports itself unavailable. Reading
 * ActiveStageState always throws NotSupportedException and IsAvailable always returns false, so
 * callers should test IsAvailable before asking for the stage.
 */
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Positioning
{
    class ActiveStage : ObjectModelObject
    {
        #region Constructor & Destructor

        public ActiveStage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion // Constructor & Destructor

        #region Implementation of Active Stage

        public StageType ActiveStageState
        {
            // There is no stage value to return here, so any read fails rather than returning a
            // default StageType.
            get { throw new System.NotSupportedException(); }
        }

        #endregion Implementation of Active Stage

        #region IsAvailable

        /// <summary>
        /// Returns that the active stage is not available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
