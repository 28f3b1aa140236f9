//Property Browse for SpecimenType ID

using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	/// <summary>
	/// Binds an object-model string parameter to one fixed address, so callers supply only the
	/// session information.
	/// </summary>
	public class SpecimenTypeIdPropertyBrowse : ObjectModelParameterString, ISpecimenTypeIdPropertyBrowse
	{
		const string ObjectAddress = "Instrument.Alignments.Exchange.SpecimenTypeIDPropertyBrowse";

		public SpecimenTypeIdPropertyBrowse(ISessionInformation sessionInfo)
			: base(sessionInfo, ObjectAddress)
		{

		}

	}
}
