/*
 * Lets callers read and write a float control item as a typed quantity instead of a raw double.
 * Each getter casts OMObject to IControlItemFloat and reads a double. It then converts that double
 * through QuantityDimensionCache.QuantityFrom, using the Unit of a static T instance that every
 * instance of the same T shares. COM failures are rethrown as SALException. Writes go through
 * SetTargetValue, which logs the value, maps CallType to enCallType and passes the quantity down
 * as a double. The private On handlers turn incoming doubles into event arguments and raise the
 * matching private event when it has subscribers.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
	/// <summary>
	/// The new() constraint lets the static cache be created as new T(). Its Unit is the unit in
	/// which every raw double from the object model is interpreted.
	/// </summary>
	public class ObjectModelControlItemFloat<T> : ObjectModelObject
		where T : Rendario.Common.Quantities.Quantity, new()
	{
		private static T cache = new T();

		public new virtual T TargetValue
		{
			get
			{
				// Declared outside the try so the value read inside it is still usable after the
				// catch block.
				double targetValue;
				try
				{
					targetValue = ((IControlItemFloat)OMObject).TargetValue;
					// Logging runs only after the COM read succeeds, so a failed read is never
					// logged as a get.
					LogObjectModelPropertyGet("TargetValue", targetValue.ToString());
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot get the target value of: {GetType().Name}.", e);
				}
				// The conversion sits outside the try, so an exception it throws is not wrapped as
				// a SALException. For example, a raw 2.5 becomes a T of 2.5 in cache.Unit.
				return (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, targetValue);
			}
			set
			{
				try
				{
					// The property setter always writes synchronously. Callers who want an
					// asynchronous write must call SetTargetValue directly.
					SetTargetValue(value, CallType.Sync);
				}
				catch (ArgumentException ex)
				{
					string exMessage = $"Cannot set the target value of: {GetType().Name}.";
					// When canUseLogicalLimits is true, the classifier also receives the value and
					// LogicalLimits. Reading LogicalLimits is itself a COM call, and it throws
					// SALException if that call fails.
					throw (canUseLogicalLimits ? ExceptionClassifier.MatchExceptionTextOrCheckBounds<T>(ex, exMessage, value, LogicalLimits) : ExceptionClassifier.MatchExceptionText(ex, exMessage));
				}
				catch (COMException e)
				{
					string exMessage2 = $"Cannot set the target value of: {GetType().Name}.";
					// COM failures go through the same classifier as argument errors, so a bounds
					// violation the device reports as a COMException can still be matched against
					// the limits.
					throw (canUseLogicalLimits ? ExceptionClassifier.MatchExceptionTextOrCheckBounds<T>(e, exMessage2, value, LogicalLimits) : ExceptionClassifier.MatchExceptionText(e, exMessage2));
				}
			}
		}

		public virtual T MeasuredValue
		{
			get
			{
				try
				{
					// Measured, actual and sensitivity readings all use the same unit conversion
					// as the target value.
					return (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, ((IControlItemFloat)OMObject).MeasuredValue);
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot get the measured of: {GetType().Name}.", e);
				}
			}
		}

		public virtual T ActualValue
		{
			get
			{
				try
				{
					return (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, ((IControlItemFloat)OMObject).Value);
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot get the value of: {GetType().Name}.", e);
				}
			}
		}

		public virtual T Sensitivity
		{
			get
			{
				try
				{
					// Sensitivity is converted in the value's unit, so a raw 0.1 becomes a T of
					// 0.1 in cache.Unit.
					return (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, ((IControlItemFloat)OMObject).Sensitivity);
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot get the sensitiviy of: {GetType().Name}.", e);
				}
			}
		}

		public virtual bool IsControllable
		{
			get
			{
				try
				{
					return ((IControlItemFloat)OMObject).IsControllable;
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot check if: {GetType().Name}  is controllable.", e);
				}
			}
		}

		public virtual Limits<T> LogicalLimits
		{
			get
			{
				// Both out values are declared before the try, so they stay in scope for logging
				// and conversion after it.
				double min;
				double max;
				try
				{
					((IControlItemFloat)OMObject).GetLogicalLimits(out min, out max);
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot get the limits of: {GetType().Name}.", e);
				}
				// The method call is logged only after both limits were read successfully.
				string logValue = $"[out] min={min.ToString()}, [out] max={max.ToString()}";
				LogObjectModelMethodCall("GetLogicalLimits", logValue);
				// Min and max are each converted on their own and passed in that order, so the
				// first Limits argument is the lower bound.
				return new Limits<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, min), (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, max));
			}
		}

		private event EventHandler<Rendario.EventArgs<bool>> abortableChanged;

		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

		private event EventHandler<Rendario.EventArgs<int>> error;

		private event EventHandler finished;

		private event EventHandler<Rendario.EventArgs<Limits<T>>> logicalLimitsChanged;

		private event EventHandler<Rendario.EventArgs<T>> targetValueChanged;

		private event EventHandler<Rendario.EventArgs<double>> measuredValueChanged;

		private event EventHandler<Rendario.EventArgs<T>> actualValueChanged;

		public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public ObjectModelControlItemFloat(object objectModelObject, string objectName)
			: base(objectModelObject, objectName)
		{
		}

		public void SetTargetValue(T value, CallType type)
		{
			// A null value is logged as placeholder text, so the log call does not throw.
			LogObjectModelMethodCall("SetTargetValue", (value ?? ((object)"value is NULL")).ToString());
			// Only CallType.Sync maps to a synchronous call; every other CallType value becomes
			// enCallTypeAsync.
			enCallType type2 = type.Equals(CallType.Sync) ? enCallType.enCallTypeSync : enCallType.enCallTypeAsync;
			((IControlItemFloat)OMObject).SetTargetValue((double)(Rendario.Common.Quantities.Quantity)value, type2);
		}

		private void ObjectModelControlItemFloat_OnTargetValueChanged(double value)
		{
			// The handler checks for null first, so nothing is raised when no one is subscribed.
			if (this.targetValueChanged != null)
			{
				this.targetValueChanged(this, new Rendario.EventArgs<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value)));
			}
		}

		private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double value)
		{
			if (this.measuredValueChanged != null)
			{
				// This event carries the raw double, not a converted T, unlike the target and
				// actual value events.
				this.measuredValueChanged(this, new Rendario.EventArgs<double>(value));
			}
		}

		private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2)
		{
			if (this.logicalLimitsChanged != null)
			{
				// value1 and value2 are converted and placed in the same order as min and max in
				// LogicalLimits.
				this.logicalLimitsChanged(this, new Rendario.EventArgs<Limits<T>>(new Limits<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value1), (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value2))));
			}
		}

		private void ObjectModelControlItemFloat_OnFinished()
		{
			if (this.finished != null)
			{
				this.finished(this, EventArgs.Empty);
			}
		}

		private void ObjectModelControlItemFloat_OnError(int err)
		{
			if (this.error != null)
			{
				this.error(this, new Rendario.EventArgs<int>(err));
			}
		}

		private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
		{
			if (this.controllableChanged != null)
			{
				this.controllableChanged(this, new Rendario.EventArgs<bool>(controllable));
			}
		}

		private void ObjectModelControlItemFloat_OnValueChanged(double value)
		{
			if (this.actualValueChanged != null)
			{
				this.actualValueChanged(this, new Rendario.EventArgs<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value)));
			}
		}

		private void ObjectModelControlItemFloat_OnAbortableChanged(bool abortable)
		{
			if (this.abortableChanged != null)
			{
				this.abortableChanged(this, new Rendario.EventArgs<bool>(abortable));
			}
		}
	}
}
