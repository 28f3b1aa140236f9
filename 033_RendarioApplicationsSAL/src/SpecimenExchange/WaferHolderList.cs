/*
 * Lists the holders of the load-lock exchange device through the object-model holder
 * configuration, and tracks the current holder via a HolderID value object. Every public member
 * except the HolderID getter first checks IsAvailable and throws SALException when the object
 * model is unavailable. The indexer and CurrentHolder create a new MultiSampleHolder wrapper on
 * each call; enumeration goes through HolderEnumerator, which visits only valid IDs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class WaferHolderList : ObjectModelObject, IHolderList
	{
		readonly IHolderUserName holderUserName;
		IHolderID holderID;
		ISessionInformation savedSessionInfo;
		private IMultiSampleHolder2 currentHolder;
		/// <summary>
		/// Both names are fixed children of the load-lock exchange device holder, independent of
		/// the objectName passed in.
		/// </summary>
		string holderIdOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.HolderID";
		string holderNameOmName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.HolderUserName";

		public WaferHolderList(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			// Kept so every holder wrapper created later uses the same session.
			savedSessionInfo = sessionInfo;
			holderUserName = SalLogger.Create<HolderUserName, IHolderUserName>(sessionInfo, holderNameOmName);
			holderID = SalLogger.Create<HolderID, IHolderID>(sessionInfo, holderIdOmName);
		}

		#region IHolderList Members

		public IHolderID HolderID
		{
			get
			{
				return holderID;
			}
			set
			{
				if (!this.IsAvailable)
				{
					throw new SALException("Holder OM is not available");
				}
				// Replaces the value object itself, not the ID it reports; CurrentHolder then
				// reads from the new object.
				holderID = value;
			}
		}

		public IHolder CurrentHolder
		{
			get
			{
				if (!this.IsAvailable)
				{
					throw new SALException("Holder OM is not available");
				}

				// A negative ID means no holder is selected, so null is returned.
				currentHolder = null;
				// A non-negative ID is passed on without an IsHolderIDValid check, unlike the
				// indexer.
				if (holderID.ActualValue >= 0)
				{
					currentHolder = SalLogger.Create<MultiSampleHolder, IMultiSampleHolder2>(savedSessionInfo, OmHolderConfig, holderID.ActualValue);
				}

				if (currentHolder != null)
				{
					return currentHolder;
				}

				SalLogger.Log("Could not find current holder.");
				return null;
			}
		}

		public bool IsHolderIdValid(int id)
		{
			if (!this.IsAvailable)
			{
				throw new SALException("Holder OM is not available");
			}
		    return OmHolderConfig.IsHolderIDValid(id);
		}

		public IHolder this[int id]
		{
			get
			{
				if (!this.IsAvailable)
				{
					throw new SALException("Holder OM is not available");
				}

				// An invalid ID throws IndexOutOfRangeException instead of returning null as
				// CurrentHolder does.
				if (OmHolderConfig.IsHolderIDValid(id))
				{
					return SalLogger.Create<MultiSampleHolder, IMultiSampleHolder2>(savedSessionInfo, OmHolderConfig, id);
				}
				else
				{
					throw new IndexOutOfRangeException(string.Format("Holder ID {0} is invalid.", id));
				}
			}
		}

		#endregion

		#region IEnumerable<IHolder> Members

		public IEnumerator<IHolder> GetEnumerator()
		{
			if (!this.IsAvailable)
			{
				throw new SALException("Holder OM is not available");
			}
			return new HolderEnumerator(savedSessionInfo, OmHolderConfig);
		}

		#endregion
		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			if (!this.IsAvailable)
			{
				throw new SALException("Holder OM is not available");
			}
			return new HolderEnumerator(savedSessionInfo, OmHolderConfig);
		}

		#endregion
		private Rendario.XT.Instrument.gen.IHolderConfig OmHolderConfig
		{
			// Looked up through GetOMObject on each access rather than kept in a field.
			get { return (Rendario.XT.Instrument.gen.IHolderConfig)this.GetOMObject<Rendario.XT.Instrument.gen.IHolderConfig>(); }
		}
	}
}
