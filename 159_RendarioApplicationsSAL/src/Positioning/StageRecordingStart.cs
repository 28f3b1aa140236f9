/*
 * Exposes an object-model action through IStageRecordingStart, with all behaviour inherited from
 * ObjectModelAction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
	/// <summary>
	/// Implementation of the <see cref="IStageRecordingStart"/> interface.
	/// </summary>
	internal class StageRecordingStart : ObjectModelAction, IStageRecordingStart
    { 		
		#region constructor
		/// <summary>
		/// Only forwards the session and object name to the base.
		/// </summary>
		public StageRecordingStart(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}
        #endregion
    }
}
