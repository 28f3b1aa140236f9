/*
 * Wraps an integer control item: it reads and writes the target value and can wait for the item to
 * become controllable. WaitForControllable checks IsControllable and, if that is false, subscribes
 * to ControllableChanged and blocks on an AutoResetEvent. The handler sets the event when
 * IsControllable is true. The subscription is reference-counted under a lock, so overlapping
 * Enable and Disable pairs attach the handler only once. The private On handlers forward incoming
 * integers as event arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Rendario.Applications.SAL;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
	public partial class ObjectModelControlItemInteger : ObjectModelObject
	{
		/// <summary>
		/// Starts unsignaled. Only the controllable handler sets it, and WaitForControllable clears
		/// it before waiting.
		/// </summary>
		private readonly AutoResetEvent waitForControllable = new AutoResetEvent(false);

		private readonly object controllableStateChangeNotificationsLock = new object();

		/// <summary>
		/// Counts active enables; the handler is attached when the count goes from 0 to 1 and
		/// detached when it goes from 1 to 0.
		/// </summary>
		private int controllableStateChangeNotificationsRefCount;

		public new int TargetValue
		{
			get
			{
				try
				{
					return ((ControlItemInteger)OMObject).TargetValue;
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot get the target value of: {GetType().Name}.", e);
				}
			}
			set
			{
				try
				{
					SetTargetValue(value, CallType.Sync);
				}
				catch (ArgumentException ex)
				{
					string exMessage = $"Cannot set the target value of: {GetType().Name}.";
					// When limits can be used, the rejected integer is checked against
					// LogicalLimits to classify the error.
					throw (canUseLogicalLimits ? ExceptionClassifier.MatchExceptionTextOrCheckBounds<int>(ex, exMessage, value, LogicalLimits) : ExceptionClassifier.MatchExceptionText(ex, exMessage));
				}
				catch (COMException e)
				{
					// COM failures on write are wrapped directly and not classified.
					throw new SALException($"Cannot set the target value of: {GetType().Name}.", e);
				}
			}
		}

		private event EventHandler<Rendario.EventArgs<bool>> abortableChanged;

		private event EventHandler<Rendario.EventArgs<int>> actualValueChanged;

		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

		private event EventHandler<Rendario.EventArgs<int>> targetValueChanged;

		private event EventHandler<Rendario.EventArgs<Limits<int>>> logicalLimitsChanged;

		private event EventHandler<Rendario.EventArgs<int>> error;

		private event EventHandler finished;

		public ObjectModelControlItemInteger(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public ObjectModelControlItemInteger(object objectModelObject, string objectName)
			: base(objectModelObject, objectName)
		{
		}

		public void EnableControllableStateChangeNotifications()
		{
			lock (controllableStateChangeNotificationsLock)
			{
				controllableStateChangeNotificationsRefCount++;
				// With two enables the count is 2 and the handler is attached once. One disable
				// leaves it at 1 and still attached.
				if (controllableStateChangeNotificationsRefCount == 1)
				{
					ControllableChanged += ObjectModelControlItemInteger_ControllableChanged;
				}
			}
		}

		public void DisableControllableStateChangeNotifications()
		{
			lock (controllableStateChangeNotificationsLock)
			{
				// Each call must match an earlier Enable; otherwise the count no longer reflects
				// whether the handler is attached.
				controllableStateChangeNotificationsRefCount--;
				if (controllableStateChangeNotificationsRefCount == 0)
				{
					ControllableChanged -= ObjectModelControlItemInteger_ControllableChanged;
				}
			}
		}

		public bool WaitForControllable(int seconds)
		{
			// A quick check avoids subscribing and waiting when the item is already controllable.
			bool result = IsControllable;
			if (!result)
			{
				SalLogger.Log("Item is not controllable");
				// Clears any signal left from an earlier change, so only changes after this point
				// can end the wait.
				waitForControllable.Reset();
				EnableControllableStateChangeNotifications();
				try
				{
					if (!result)
					{
						// Seconds are converted to milliseconds, so 5 waits up to 5000 ms and 0
						// returns at once.
						waitForControllable.WaitOne(seconds * 1000, exitContext: false);
					}
				}
				finally
				{
					// The finally block releases the subscription even if the wait throws.
					DisableControllableStateChangeNotifications();
				}
				// The result comes from a fresh read, not from WaitOne, so a timed-out wait still
				// returns true if the item became controllable.
				result = IsControllable;
			}
			return result;
		}

		private void ObjectModelControlItemInteger_ControllableChanged(object sender, Rendario.EventArgs<bool> e)
		{
			// The handler re-reads IsControllable instead of using the event value, and signals
			// only when the item is actually controllable.
			if (IsControllable)
			{
				waitForControllable.Set();
			}
		}

		private void ObjectModelControlItemInt_OnTargetValueChanged(int value)
		{
			if (this.targetValueChanged != null)
			{
				this.targetValueChanged(this, new Rendario.EventArgs<int>(value));
			}
		}

		private void ObjectModelControlItemInt_OnLogicalLimitsChanged(int value1, int value2)
		{
			if (this.logicalLimitsChanged != null)
			{
				this.logicalLimitsChanged(this, new Rendario.EventArgs<Limits<int>>(new Limits<int>(value1, value2)));
			}
		}

		private void ObjectModelControlItemInt_OnFinished()
		{
			if (this.finished != null)
			{
				this.finished(this, EventArgs.Empty);
			}
		}

		private void ObjectModelControlItemInt_OnError(int err)
		{
			if (this.error != null)
			{
				this.error(this, new Rendario.EventArgs<int>(err));
			}
		}

		private void ObjectModelControlItemInt_OnControllableChanged(bool controllable)
		{
			if (this.controllableChanged != null)
			{
				this.controllableChanged(this, new Rendario.EventArgs<bool>(controllable));
			}
		}

		private void ObjectModelControlItemInt_OnValueChanged(int value)
		{
			if (this.actualValueChanged != null)
			{
				this.actualValueChanged(this, new Rendario.EventArgs<int>(value));
			}
		}

		private void ObjectModelControlItemInt_OnAbortableChanged(bool abortable)
		{
			if (this.abortableChanged != null)
			{
				this.abortableChanged(this, new Rendario.EventArgs<bool>(abortable));
			}
		}
	}
}
