#region

using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
	public partial class ObjectModelParameterBooleanToSenseState :
    ObjectModelObject
	{
		#region Construction and Destruction

		public ObjectModelParameterBooleanToSenseState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}

		public ObjectModelParameterBooleanToSenseState(object objectModelObject, string objectName)
			: base(objectModelObject, objectName)
		{
		}
		#endregion

		/// <summary>
		/// Reads the boolean occupancy parameter and maps it to a sense state.
		/// </summary>
		public SenseState ActualValue
		{
			get
			{
				try
				{
					return Convert(GetOMObject<IParameterBoolean>().Value);
				}
				catch (COMException e)
				{
					// COM failures are rewrapped as SALException, so callers never see
					// COMException, and the original is kept as the inner exception.
					throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), e);
				}
			}
		}
		#region Conversion

    /// <summary>
    /// true maps to StateOccupied and false to StateEmpty. Overrides change both the read value and
    /// the event payload.
    /// </summary>
    protected virtual SenseState Convert(bool value)
		{
			return value == true ? SenseState.StateOccupied : SenseState.StateEmpty;
		}
		#endregion

		#region ActualValue Change Notification

		private event System.EventHandler<EventArgs<SenseState>> actualValueChanged;
		/// <summary>
		/// occurs when ActualValue has been changed.
		/// </summary>
		/// <remarks>
		/// Overriding must follow the implementation pattern:
		/// <code lang="c#">
		/// public event System.EventHandler&lt;EventArgs&lt;SenseState&gt;&gt; ActualValueChanged
		///{
		///  add 
		///  {
		///    //if the actualValueChanged is still null, it means no subscriptions exist 
		///    if(actualValueChanged == null)
		///    {
		///      //subscribe (add) an OM event handler that will invoke this.actualValueChanged
		///      InternalSubscribe();
		///    }
		///    //add the passed value to the actualValueChanged subscription list
		///    actualValueChanged += value;
		///  }
		///  remove 
		///  {
		///    //remove the passed value from the actualValueChanged subscription list
		///    actualValueChanged -= value;
		///    //if no subscriptions left, unsubscribe from the OM level event
		///    if (actualValueChanged == null)
		///    {
		///      //unsubscribe the OM event handler
		///      InternalUnsubscribe();
		///    }
		///  }
		///}
		///        
		/// </code>
		/// </remarks>
		public event System.EventHandler<EventArgs<SenseState>> ActualValueChanged
		{
			add
			{
				//If the actualValueChanged is still null, it means
				//that no subscriptions exist and we should subscribe to
				//the OM level event.
				if (actualValueChanged == null)
				{
					//Subscribe (add) an OM event handler that will invoke
					//this.actualValueChanged
					InternalSubscribe();
				}
				//Add the passed value to the actualValueChanged subscription
				//list.
				actualValueChanged += value;
			}
			remove
			{
				//Remove the passed value from the actualValueChanged
				//subscription list..
				actualValueChanged -= value;
				//If we have no subscriptions left, unsubscribe from the
				//OM level event.
				if (actualValueChanged == null)
				{
					//Unsubscribe the OM event handler
					InternalUnsubscribe();
				}
			}
		}

		protected void ObjectModelParameter_OnValueChanged(bool newValue)
		{
			if (actualValueChanged != null)
			{
				// The raw boolean goes through Convert so that event subscribers get the same
				// mapping as ActualValue.
				actualValueChanged(this, new EventArgs<SenseState>(Convert(newValue)));
			}
		}
		#endregion
	}
}
