/*
 * Exposes an object-model action through IStageRecordingStop, with all behaviour inherited from
 * ObjectModelAction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
	/// <summary>
	/// Implementation of the <see cref="IStageRecordingStop"/> interface.
	/// </summary>
    internal class StageRecordingStop : ObjectModelAction, IStageRecordingStop
    {
        #region Constructors
		
		/// <summary>
		/// Only forwards the session and object name to the base.
		/// </summary>
		public StageRecordingStop(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        #endregion
    }
}
