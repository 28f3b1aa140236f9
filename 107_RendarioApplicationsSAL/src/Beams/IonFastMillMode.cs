/*
 * Boolean control item for ion fast mill mode, created with only the session and object name and
 * no extra behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// A status parameter value 
	/// </summary>
	public class IonFastMillMode : ObjectModelControlItemBoolean, IIonFastMillMode
	{
		#region class functions

		public IonFastMillMode(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{
		}

		#endregion		
	}
}
