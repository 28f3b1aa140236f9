using System;
using System.Collections.Generic;
using System.ServiceModel;	// used for fault exceptions
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;  // used by MicroscopeImplemenation OM objects

namespace Rendario.Applications.SAL.RetractableDevices
{
	/// <summary>
	/// Default ActualValue object
	/// </summary>
	public class ActualValueImpl<T> : IActualValue<T>
	{
		/// <summary>
		/// Holds the current value
		/// </summary>
		private T actualValue;

		/// <summary>
		/// This function returns always true
		/// </summary>
		public bool IsAvailable
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the current value
		/// Interface requirement for IActualValue
		/// When the values changes during the public set, an event is sent
		/// </summary>
		public T ActualValue
		{
			get
			{
				return actualValue;
			}
			set
			{
                // The default equality comparer decides equality. Setting an equal value raises no
                // event, and null-to-null counts as equal.
                if (!EqualityComparer<T>.Default.Equals(this.actualValue, value))
                {
                    this.actualValue = value;
                    
                    // The handler is read twice without a local copy. If a subscriber is removed
                    // on another thread between the check and the call, this can throw.
                    if (ActualValueChanged != null)
                    {
                    	ActualValueChanged(this, new EventArgs<T>(this.actualValue));
                    }
                }
			}
		}

		/// <summary>
		/// Event to indicate that the value has changed
		/// </summary>
		public event EventHandler<EventArgs<T>> ActualValueChanged;
	}
}
