/*
 * Extends ExchangeWafer with an initialize action and wafer clamp control: extend, retract and a
 * boolean telling whether the clamp is extended. Initialize is created under the instance's own
 * object name. The three clamp objects take fixed paths under OmPathWaferClamp, so every instance
 * addresses the same clamp nodes whatever name it was given.
 */
#region

using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class InteriorExchangeWafer :
		ExchangeWafer, IInteriorExchangeWafer
	{
		#region Member Variables

		private readonly ObjectModelAction omInitialize;

		//WaferClamp
		private readonly ObjectModelAction omClampExtend;
		private readonly ObjectModelAction omClampRetract;

		private readonly OMObjectIsWaferClampClosed omIsClampExtended;

		/// <summary>
		/// Absolute root for the clamp nodes; the object name passed to the constructor is not used
		/// for these paths.
		/// </summary>
		private const string OmPathWaferClamp = "Instrument.Alignments.Exchange";
		#endregion
		#region Construction and Destruction

		public InteriorExchangeWafer(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			omInitialize = new ObjectModelAction(sessionInfo, objectName + ".InitializeInteriorExchangeSystem");
			omClampExtend = new ObjectModelAction(sessionInfo,
				OmPathWaferClamp + ".WaferClampActuatorExtend");
			omClampRetract = new ObjectModelAction(sessionInfo,
				OmPathWaferClamp + ".WaferClampActuatorRetract");
			omIsClampExtended = new OMObjectIsWaferClampClosed(sessionInfo,
				OmPathWaferClamp + ".WaferClampActuatorIsExtended");
		}
		#endregion

		#region IInteriorExchangeWafer Members

		public IAction Initialize => omInitialize;

		public IAction Extend => omClampExtend;

		/// <summary>
		/// Reads the ".WaferClampActuatorIsExtended" boolean through OMObjectIsWaferClampClosed,
		/// which adds nothing to the boolean parameter it wraps.
		/// </summary>
		public IActualValue<bool> IsExtended => omIsClampExtended;

		public IAction Retract => omClampRetract;

		#endregion

	}
}
