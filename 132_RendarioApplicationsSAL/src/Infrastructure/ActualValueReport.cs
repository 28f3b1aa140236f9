/*
 * Adapts an internal value source to an external-typed value and change event. Reads pull the raw
 * value through getValue and convert it on every access. Change notifications come from a source
 * that is attached only while the public event has subscribers: the first add hands
 * DataChangedHandler to subscribe, and removing the last handler passes that same delegate to
 * unsubscribe.
 */
using System;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{
	public class ActualValueReport<TExternal, TInternal> : IActualValue<TExternal>, IIsAvailable
	{
		public delegate void InternalHandler(TInternal value);
		#region events
		public event EventHandler<EventArgs<TExternal>> ActualValueChanged
		{
			add
			{
				if (actualValueChangedInternal == null)
				{
					// Keeping the delegate in a field means unsubscribe later receives the exact
					// instance that was subscribed.
					actualValueChangedInternal = DataChangedHandler;
					this.subscribe(actualValueChangedInternal);
				}
				actualValueChanged += value;
			}
			remove
			{
				this.actualValueChanged -= value;
				if (actualValueChanged == null && actualValueChangedInternal != null)
				{
					// Detach from the object module event injector if there are no subscribers
					this.unsubscribe(actualValueChangedInternal);
					actualValueChangedInternal = null;
				}
			}
		}

		#endregion

		private EventHandler<EventArgs<TExternal>> actualValueChanged;
		private readonly Func<TInternal> getValue;
		private readonly Func<TInternal, TExternal> convert;
		private readonly Action<InternalHandler> subscribe;
		private readonly Action<InternalHandler> unsubscribe;
		private InternalHandler actualValueChangedInternal;

		public ActualValueReport(Func<TInternal> getValue, Func<TInternal, TExternal> convert, Action<InternalHandler> subscribe, Action<InternalHandler> unsubscribe)
		{
			this.getValue = getValue;
			this.convert = convert;
			this.subscribe = subscribe;
			this.unsubscribe = unsubscribe;
		}

		internal void DataChangedHandler(TInternal value)
		{
			// Copying to a local makes the null check and the call use the same delegate list;
			// convert runs once per notification, not once per subscriber.
			var handler = actualValueChanged;
			if (handler != null)
			{
				handler(this, new EventArgs<TExternal>(convert(value)));
			}
		}

		#region TInternalValue

		public TExternal ActualValue
		{
			get { return convert(getValue()); }
		}
		#endregion

	    public bool IsAvailable { get { return true; }}
	}
}
