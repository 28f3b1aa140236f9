/*
 * Wraps a control item that holds two floats. The non-generic class presents the target as a
 * Point, with the first value as X and the second as Y. The generic class accepts a Point<T>. It
 * converts each coordinate to a double for writing and turns incoming doubles into T using the
 * Unit of a static T instance. Both classes keep two value names that are fixed at construction.
 * COM failures on get and set become SALException. Argument errors go only through
 * ExceptionClassifier text matching, with no bounds check. The private On handlers build
 * Point-based event arguments and raise the matching event when it has subscribers.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
	public partial class ObjectModelControlItemFloatPair : ObjectModelObject
	{
		/// <summary>
		/// Both names are assigned once, in whichever constructor runs.
		/// </summary>
		private readonly string firstValueName;

		private readonly string secondValueName;

		/// <summary>
		/// Hides the base TargetValue so the pair can be read and written as a single Point.
		/// </summary>
		public new Point TargetValue
		{
			get
			{
				// Both out values are declared before the try because they are needed after it to
				// build the Point.
				double firstValue, secondValue;
				try
				{
					((ControlItemFloatPair)OMObject).GetTargetValue(out firstValue, out secondValue);
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot get the target value of: {GetType().Name}.", e);
				}
				// The first value becomes X and the second becomes Y. A read of (3, 4) returns
				// Point(3, 4).
				return new Point(firstValue, secondValue);
			}
			set
			{
				try
				{
					// X is passed as the first value and Y as the second, always synchronously.
					// SetTargetValue is virtual, so a subclass may add work after the write.
					SetTargetValue(value.X, value.Y, CallType.Sync);
				}
				catch (ArgumentException ex)
				{
					string exMessage = $"Cannot set the target value of: {GetType().Name}.";
					// Only the exception text is matched here; the value is never checked against
					// limits.
					throw ExceptionClassifier.MatchExceptionText(ex, exMessage);
				}
				catch (COMException e)
				{
					// A COM failure on write is wrapped directly and not passed through the
					// classifier.
					throw new SALException($"Cannot set the target value of: {GetType().Name}.", e);
				}
			}
		}

		private event EventHandler<Rendario.EventArgs<bool>> abortableChanged;

		private event EventHandler<Rendario.EventArgs<Point>> actualValueChanged;

		private event EventHandler<Rendario.EventArgs<Point>> targetValueChanged;

		private event EventHandler<Rendario.EventArgs<Point>> measuredValueChanged;

		/// <summary>
		/// This is the only public event here; every other notification event is private.
		/// </summary>
		public event EventHandler<Rendario.EventArgs<Limits<Point>>> logicalLimitsChanged;

		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

		private event EventHandler<Rendario.EventArgs<int>> error;

		private event EventHandler finished;

		public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName)
		{
			firstValueName = firstName;
			secondValueName = secondName;
		}

		/// <summary>
		/// This constructor wraps an object-model object that already exists, instead of one
		/// resolved from the session.
		/// </summary>
		public ObjectModelControlItemFloatPair(object objectModelObject, string objectName, string firstName, string secondName)
			: base(objectModelObject, objectName)
		{
			firstValueName = firstName;
			secondValueName = secondName;
		}

		private void ObjectModelControlItemFloat_OnTargetValueChanged(double firstValue, double secondValue)
		{
			if (this.targetValueChanged != null)
			{
				// The two doubles become the X and Y of one Point, in the order they arrive.
				this.targetValueChanged(this, new Rendario.EventArgs<Point>(new Point(firstValue, secondValue)));
			}
		}

		private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double firstValue, double secondValue)
		{
			if (this.measuredValueChanged != null)
			{
				this.measuredValueChanged(this, new Rendario.EventArgs<Point>(new Point(firstValue, secondValue)));
			}
		}

		private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2, double value3, double value4)
		{
			if (this.logicalLimitsChanged != null)
			{
				// The four doubles form two points: (value1, value2) first and (value3, value4)
				// second. Arguments of (0, 1, 10, 20) give Limits(Point(0, 1), Point(10, 20)).
				this.logicalLimitsChanged(this, new Rendario.EventArgs<Limits<Point>>(new Limits<Point>(new Point(value1, value2), new Point(value3, value4))));
			}
		}

		private void ObjectModelControlItemFloat_OnValueChanged(double value1, double value2)
		{
			if (this.actualValueChanged != null)
			{
				// The actual value is delivered as an unconverted Point, the same as the target
				// and measured values in this class.
				this.actualValueChanged(this, new Rendario.EventArgs<Point>(new Point(value1, value2)));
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

		private void ObjectModelControlItemFloat_OnAbortableChanged(bool abortable)
		{
			if (this.abortableChanged != null)
			{
				this.abortableChanged(this, new Rendario.EventArgs<bool>(abortable));
			}
		}
	}
	public partial class ObjectModelControlItemFloatPair<T> : ObjectModelObject
		where T : Rendario.Common.Quantities.Quantity, new()
	{
		private readonly string firstValueName;

		private readonly string secondValueName;

		private static T cache = new T();

		public new Point<T> TargetValue
		{
			// The generic TargetValue has a setter only; there is no typed read of the pair here.
			set
			{
				try
				{
					// Each coordinate is cast to Quantity and then to double, so X and Y reach the
					// object model as plain numbers in the same order.
					SetTargetValue((double)(Rendario.Common.Quantities.Quantity)value.X, (double)(Rendario.Common.Quantities.Quantity)value.Y, CallType.Sync);
				}
				catch (ArgumentException ex)
				{
					string exMessage = $"Cannot set the target value of: {GetType().Name}.";
					// As in the non-generic pair, argument errors are matched by their text only.
					throw ExceptionClassifier.MatchExceptionText(ex, exMessage);
				}
				catch (COMException e)
				{
					throw new SALException($"Cannot set the target value of: {GetType().Name}.", e);
				}
			}
		}

		private event EventHandler<Rendario.EventArgs<bool>> abortableChanged;

		private event EventHandler<Rendario.EventArgs<Point<T>>> actualValueChanged;

		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

		private event EventHandler<Rendario.EventArgs<Point<T>>> targetValueChanged;

		private event EventHandler<Rendario.EventArgs<Point<T>>> measuredValueChanged;

		public event EventHandler<Rendario.EventArgs<Limits<Point<T>>>> logicalLimitsChanged;

		private event EventHandler<Rendario.EventArgs<int>> error;

		private event EventHandler finished;

		public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName)
		{
			// This class has only the session-based constructor; it cannot wrap an existing
			// object.
			firstValueName = firstName;
			secondValueName = secondName;
		}

		private void ObjectModelControlItemFloat_OnTargetValueChanged(double firstValue, double secondValue)
		{
			if (this.targetValueChanged != null)
			{
				// Each coordinate is converted separately with cache.Unit, so (1.5, 2) becomes a
				// Point<T> of two T values in that unit.
				this.targetValueChanged(this, new Rendario.EventArgs<Point<T>>(new Point<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, firstValue), (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, secondValue))));
			}
		}

		private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double firstValue, double secondValue)
		{
			if (this.measuredValueChanged != null)
			{
				// The measured pair is converted to T, unlike the raw Point in the non-generic
				// class.
				this.measuredValueChanged(this, new Rendario.EventArgs<Point<T>>(new Point<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, firstValue), (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, secondValue))));
			}
		}

		private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2, double value3, double value4)
		{
			if (this.logicalLimitsChanged != null)
			{
				// The four doubles become two Point<T> bounds in the same order as in the
				// non-generic class, and each value is converted on its own.
				this.logicalLimitsChanged(this, new Rendario.EventArgs<Limits<Point<T>>>(new Limits<Point<T>>(new Point<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value1), (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value2)), new Point<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value3), (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value4)))));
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

		private void ObjectModelControlItemFloat_OnValueChanged(double value1, double value2)
		{
			if (this.actualValueChanged != null)
			{
				// Each actual value is converted with the same unit as the target and measured
				// values.
				this.actualValueChanged(this, new Rendario.EventArgs<Point<T>>(new Point<T>((T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value1), (T)DimensionDescriptors.QuantityDimensionCache.QuantityFrom(cache.Unit, value2))));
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
