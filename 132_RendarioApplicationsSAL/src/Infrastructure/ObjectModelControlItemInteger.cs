using System;
using System.Threading;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{
	public partial class ObjectModelControlItemInteger : ObjectModelObject
	{
		/// <summary>
		/// This int counts references to the ControllableStateChangeNotifications events
		/// </summary>
		private int controllableStateChangeNotificationsRefCount;

		/// <summary>
		/// This ae is used in the wait for controllable method to signal the thread
		/// that the controllable state has ben changed
		/// </summary>
		readonly AutoResetEvent waitForControllable = new AutoResetEvent(false);

		/// <summary>
		/// Lock object to use with the controllableStateChangeNotificationsRefCount
		/// </summary>
		private readonly object controllableStateChangeNotificationsLock = new object();

		/// <summary>
		/// Both constructors hand resolution of the object model object to the base class.
		/// </summary>
		public ObjectModelControlItemInteger(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public ObjectModelControlItemInteger(object objectModelObject, string objectName)
			: base(objectModelObject, objectName)
		{
		}

		#region Object model replacements

		/// <summary>
		/// Only a setter is exposed here; it always sends a direct call.
		/// </summary>
		public int TargetValue
		{
			set
			{
				try
				{
					this.SetTargetValue(value, CallType.Direct);
				}
				catch (System.ArgumentException e)
				{
					string eText = string.Format("Cannot set the target value of: {0}.", GetType().Name);
					// Only the ArgumentException path may use logical limits to explain the
					// failure; a COMException is always wrapped as a plain SALException.
					throw canUseLogicalLimits
						? ExceptionClassifier.MatchExceptionTextOrCheckBounds<int>(e, eText, value, this.LogicalLimits) 
						: ExceptionClassifier.MatchExceptionText(e, eText);
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					throw new SALException(
						string.Format("Cannot set the target value of: {0}.", GetType().Name),
						e);
				}
			}
		}

		#endregion //Object model replacements

		#region Events

		/// <summary>
		/// This event indicates the abortable state changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<bool>> abortableChanged;

		/// <summary>
		/// This event indicates the actual value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<int>> actualValueChanged;

		/// <summary>
		/// This event indicates the controllable state changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

		/// <summary>
		/// This event indicates the target value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<int>> targetValueChanged;

		/// <summary>
		/// This event indicates the logical limits changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<Limits<int>>> logicalLimitsChanged;

		/// <summary>
		/// This event indicates an error occurred
		/// </summary>
		private event EventHandler<Rendario.EventArgs<int>> error;

		/// <summary>
		/// This event indicates the operation finished
		/// </summary>
		private event EventHandler finished;

		#endregion

		/// <summary>
		/// Enables the ControllableStateChangeNotifications event.<br />
		/// References are counted, so this method can be called multiple times.
		/// </summary>
		public void EnableControllableStateChangeNotifications()
		{
			// The count and the subscription change together under one lock, so concurrent enable
			// calls subscribe only once.
			lock (controllableStateChangeNotificationsLock)
			{
				controllableStateChangeNotificationsRefCount++;
				// Only the transition from zero to one subscribes; later calls only raise the
				// count.
				if (controllableStateChangeNotificationsRefCount == 1)
				{
					// Register the event when the ref count is incremented from zero.
					ControllableChanged += ObjectModelControlItemInteger_ControllableChanged;
				}
			}
		}

		/// <summary>
		/// Sets the WaitForControllableEvent queue.
		/// </summary>
		void ObjectModelControlItemInteger_ControllableChanged(object sender, Rendario.EventArgs<bool> e)
		{
			// The state is read again rather than taken from the event argument, so the waiter is
			// only woken once the item really reports controllable.
			if (IsControllable)
			{
				this.waitForControllable.Set();
			}
		}

		/// <summary>
		/// Disables the ControllableStateChangeNotifications event.
		/// References are counted, so this method can be called multiple times.
		/// </summary>
		public void DisableControllableStateChangeNotifications()
		{
			lock (controllableStateChangeNotificationsLock)
			{
				controllableStateChangeNotificationsRefCount--;
				// Only the transition back to zero unsubscribes; an extra disable call drives the
				// count below zero, and from then on it never returns to zero after a matching
				// enable.
				if (controllableStateChangeNotificationsRefCount == 0)
				{
					// Deregister the event when the ref count is decremented to zero.
					ControllableChanged -= new EventHandler<Rendario.EventArgs<bool>>(ObjectModelControlItemInteger_ControllableChanged);
				}
			}
		}

		/// <summary>
		/// If the item is controllable return true, else wait until it becomes
		/// controllable with a timeout to retry
		/// </summary>
		/// <returns>status of the control item, true if we can control it, otherwise it times out and returns false</returns>
		public bool WaitForControllable(int seconds)
		{
			// Returns at once without logging or subscribing when the item is already
			// controllable.
			bool isControllable = IsControllable;

			if (false == isControllable)
			{
				SalLogger.Log("Item is not controllable");
				// Clears any signal left from an earlier wait so an old notification cannot end
				// this wait early.
				this.waitForControllable.Reset();
				// Subscription starts only after the reset, so an event arriving between the two
				// steps still sets the signal.
				this.EnableControllableStateChangeNotifications();
				try
				{
					// Wait for controllable if the item is not controllable and we
					// receive the ControllableChanged event.
					if (false == isControllable)
					{
						// The timeout is given in seconds; for example 5 gives a wait of 5000 ms.
						// A large value overflows the int product.
						this.waitForControllable.WaitOne(seconds * 1000, false);
					}
				}
				finally
				{
					// Unsubscribes even if the wait throws, so the reference count stays balanced.
					this.DisableControllableStateChangeNotifications();
				}
				// The state is read again after the wait, so a timeout still returns true if the
				// item became controllable without an event being seen.
				isControllable = IsControllable;
			}
			return isControllable;
		}

		/// <summary>
		/// If the target value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemInt_OnTargetValueChanged(int value)
		{
			if (null != this.targetValueChanged)
			{
				this.targetValueChanged(this, new Rendario.EventArgs<int>(value));
			}
		}

		/// <summary>
		/// If the logical limits of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemInt_OnLogicalLimitsChanged(int value1, int value2)
		{
			if (null != this.logicalLimitsChanged)
			{
				this.logicalLimitsChanged(this, new Rendario.EventArgs<Limits<int>>(new Limits<int>(value1, value2)));
			}
		}

		/// <summary>
		/// If the object reports it has finished then this event is raised
		/// </summary>
		private void ObjectModelControlItemInt_OnFinished()
		{
			if (null != this.finished)
			{
				this.finished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// If the object reports an error then this event is raised
		/// </summary>
		private void ObjectModelControlItemInt_OnError(int err)
		{
			if (null != this.error)
			{
				this.error(this, new Rendario.EventArgs<int>(err));
			}
		}

		/// <summary>
		/// If the controllable state of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemInt_OnControllableChanged(bool controllable)
		{
			if (null != this.controllableChanged)
			{
				this.controllableChanged(this, new Rendario.EventArgs<bool>(controllable));
			}
		}

		/// <summary>
		/// If the actual value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemInt_OnValueChanged(int value)
		{
			if (null != this.actualValueChanged)
			{
				this.actualValueChanged(this, new Rendario.EventArgs<int>(value));
			}
		}

		/// <summary>
		/// If the abortable state of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemInt_OnAbortableChanged(bool abortable)
		{

			if (null != this.abortableChanged)
			{
				this.abortableChanged(this, new Rendario.EventArgs<bool>(abortable));
			}
		}
	}
}
