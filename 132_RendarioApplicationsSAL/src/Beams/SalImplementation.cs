/*
 * Reads the ion final lens string from the fixed node "Instrument.Service.InstrumentInfo".
 * OMObjectIonFinalLens captures that string and the node's availability once, at construction. Its
 * properties then return the stored values without contacting the instrument again.
 */
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Beams
{
	internal class OMObjectInstrumentInfo : ObjectModelObject
	{
		public OMObjectInstrumentInfo(ISessionInformation sessionInfo)
			: base(sessionInfo, "Instrument.Service.InstrumentInfo")
		{
		}

		internal string IonFinalLens
		{
			get
			{
				var InstrumentInfo = (IInstrumentInfo)OMObject;
				// The property is read once for the log entry and again for the return value.
				LogObjectModelMethodCall("InstrumentInfo IonFinalLens: " + InstrumentInfo.IonFinalLens);
				return InstrumentInfo.IonFinalLens;
			}
		}
	}

	internal class OMObjectIonFinalLens : IIsAvailable
	{
		private readonly string ionFinalLens;
		private readonly bool isAvailable;

		public OMObjectIonFinalLens(ISessionInformation sessionInformation)
		{
			// Availability and lens are each read once here. Later changes on the instrument are
			// not reflected.
			var omInstrumenInfo = new OMObjectInstrumentInfo(sessionInformation);

			this.isAvailable = omInstrumenInfo.IsAvailable;
			this.ionFinalLens = omInstrumenInfo.IonFinalLens;
		}

		public string IonFinalLens
		{
			get { return ionFinalLens; }
		}

		public bool IsAvailable
		{
			get { return isAvailable; }
		}
	}
}
