#region

using Rendario.Applications.SAL.Infrastructure;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Typed marker so the clamp flag can be exposed as IActualValue&lt;bool&gt;. All behaviour
	/// comes from ObjectModelParameterBoolean.
	/// </summary>
	internal class OMObjectIsWaferClampClosed : ObjectModelParameterBoolean, IActualValue<bool>
	{
		public OMObjectIsWaferClampClosed(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
