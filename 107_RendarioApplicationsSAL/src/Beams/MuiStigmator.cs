using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementations of control items.
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class MuiStigmator : ObjectModelControlItemFloatPair<Voltage>, IMuiStigmator
	{
		#region class functions

		/// <summary>
		/// Pairs two voltage values under one object name, each addressed by its own first and
		/// second name; this type adds no behaviour to the base pair.
		/// </summary>
		public MuiStigmator( ISessionInformation sessionInfo, string objectName, string firstName, string secondName )
			: base( sessionInfo, objectName, firstName, secondName )
		{
		}

		#endregion
	}
}
