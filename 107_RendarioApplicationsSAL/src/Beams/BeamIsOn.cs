using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementations of control items.
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class BeamIsOn : ObjectModelControlItemBoolean, IBeamIsOn
	{
		#region class functions

		/// <summary>
		/// Reports whether the beam is on; this type adds only the interface binding, so the value
		/// behaves as the base boolean.
		/// </summary>
		public BeamIsOn( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}

		#endregion
	}
}
