using System;
using System.Windows;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{
	/// <summary>
	/// This generic class encapsulates common behavior of objects of type Common.ControlItemFloat
	/// </summary>
	public class ObjectModelControlItemFloat<T> : ObjectModelObject where T:Quantity, new ()
	{
		// Keep a static T that is used to get the Unit when constructing
		// a new Type T return value from a double.
		private static T cache = new T();

		/// <summary>
		/// The session constructor resolves the object model object by name in the base class;
		/// every member below reads it through OMObject.
		/// </summary>
		public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public ObjectModelControlItemFloat(object objectModelObject, string objectName)
			: base(objectModelObject, objectName)
		{
		}

		#region Object model replacements

		/// <summary>
		/// Reads go straight to the COM object on each access; nothing is cached, so two reads may
		/// differ while the instrument moves.
		/// </summary>
		public virtual T TargetValue
		{
			get
			{
				double tempResult;
				try
				{
					// The raw double is logged before conversion, so the log shows the value in
					// the COM object's own unit rather than in T.
					tempResult = (OMObject as global::Common.IControlItemFloat).TargetValue;
					LogObjectModelPropertyGet("TargetValue", tempResult.ToString());
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					// Only COMException is wrapped; any other exception from the COM call passes
					// through unchanged.
					throw new SALException(
						string.Format("Cannot get the target value of: {0}.", GetType().Name),
						e);
				}

				// Get Quantity base and do a cast
				return (T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit, tempResult);
			}
			// Setting always uses CallType.Direct; call SetTargetValue directly to send a
			// triggered set instead.
			set
			{
				try
				{
					this.SetTargetValue(value, CallType.Direct);
				}
				catch (System.ArgumentException e)
				{
					// The same message text is built in both catch blocks so callers see one
					// wording whichever exception type the COM layer threw.
					string eText = string.Format("Cannot set the target value of: {0}.", GetType().Name);
					// When logical limits may be read, the classifier can compare the rejected
					// value against them and report an out-of-bounds error instead of a generic
					// one.
					throw canUseLogicalLimits
						? ExceptionClassifier.MatchExceptionTextOrCheckBounds<T>(e, eText, value, this.LogicalLimits)
						: ExceptionClassifier.MatchExceptionText(e, eText);
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					string eText = string.Format("Cannot set the target value of: {0}.", GetType().Name);
					throw canUseLogicalLimits
						? ExceptionClassifier.MatchExceptionTextOrCheckBounds<T>(e, eText, value, this.LogicalLimits)
						: ExceptionClassifier.MatchExceptionText(e, eText);
				}
			}
		}

		public virtual T MeasuredValue
		{
			get
			{
				try
				{
					// The double from COM is taken to be in the unit of the cached T instance and
					// wrapped without conversion; the cast to T relies on QuantityFrom returning
					// that quantity type for this unit.
					return (T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit,
						(OMObject as global::Common.IControlItemFloat).MeasuredValue );
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					throw new SALException(
						string.Format("Cannot get the measured of: {0}.", GetType().Name),
						e);
				}
			}
		}

		public virtual T ActualValue
		{
			get
			{
				try
				{
					return (T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit,
						(OMObject as global::Common.IControlItemFloat).Value);
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					throw new SALException(
						string.Format("Cannot get the value of: {0}.", GetType().Name),
						e);
				}
			}
		}

		public virtual T Sensitivity
		{
			get
			{
				try
				{
					return (T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit,
						(OMObject as global::Common.IControlItemFloat).Sensitivity);
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					throw new SALException(
						string.Format("Cannot get the sensitiviy of: {0}.", GetType().Name),
						e);
				}
			}
		}

		/// <summary>
		/// Unlike the value getters, no log entry is written for this read.
		/// </summary>
		public virtual bool IsControllable
		{
			get
			{
				try
				{
					return (OMObject as global::Common.IControlItemFloat).IsControllable;
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					throw new SALException(
						string.Format("Cannot check if: {0}  is controllable.", GetType().Name),
						e);
				}
			}
		}

		/// <summary>
		/// The object model is queried afresh on every access, so callers that need both bounds
		/// together should read this property once and keep the result.
		/// </summary>
		public virtual Limits<T> LogicalLimits
		{
			get
			{
				double tempResult_LowerLimit;
				double tempResult_UpperLimit;

				try
				{
					(OMObject as global::Common.IControlItemFloat).GetLogicalLimits( out tempResult_LowerLimit, out tempResult_UpperLimit );
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					throw new SALException(
						string.Format("Cannot get the limits of: {0}.", GetType().Name),
						e);
				}

				// Logging happens only after a successful COM call, so a failed query leaves no
				// log entry for GetLogicalLimits.
				string logText = string.Format("[out] min={0}, [out] max={1}", tempResult_LowerLimit.ToString(), tempResult_UpperLimit.ToString());
				LogObjectModelMethodCall("GetLogicalLimits", logText);

				// Both bounds are wrapped in the same unit as the target and measured values, so
				// they can be compared with them directly.
				return new Limits<T>(
					(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit, tempResult_LowerLimit),
					(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit, tempResult_UpperLimit));
			}
		}

		/// <summary>
        /// Important: The CallType enum values must match the values in the COM interface, i.e. 
		/// "Common.IControlItemFloat.SetTargetValue"
        /// </summary>
		public void SetTargetValue(T value, CallType type)
		{
			// A null value is logged rather than dereferenced, but the explicit double conversion
			// that follows still receives it.
			LogObjectModelMethodCall("SetTargetValue", ( null == value ) ? "value is NULL" : value.ToString() );

			// Every value other than Direct maps to the trigger call type, so any new CallType
			// member would silently be sent as a trigger.
			global::Common.enCallType comType = (type.Equals(CallType.Direct) ? global::Common.enCallType.enCT_Direct : global::Common.enCallType.enCT_Trigger);
			(OMObject as global::Common.IControlItemFloat).SetTargetValue((double)value, comType);
		}

		#endregion //Object model replacements

		#region Events

		/// <summary>
		/// This event indicates the abortable state changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<bool>> abortableChanged;

		/// <summary>
		/// This event indicates the controllable state changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

		/// <summary>
		/// This event indicates an error occurred
		/// </summary>
		private event EventHandler<Rendario.EventArgs<int>> error;

		/// <summary>
		/// This event indicates the operation finished
		/// </summary>
		private event EventHandler finished;

		/// <summary>
		/// This event indicates the logical limits changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<Limits<T>>> logicalLimitsChanged;

		/// <summary>
		/// This event indicates the target value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<T>> targetValueChanged;

		/// <summary>
		/// This event indicates the measured value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<double>> measuredValueChanged;

		/// <summary>
		/// This event indicates the actual value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<T>> actualValueChanged;

		#endregion

		/// <summary>
		/// If the target value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnTargetValueChanged(double value)
		{
			if (null != this.targetValueChanged)
			{
				// The raw double from the object model is converted to T with the cached unit
				// before subscribers see it, matching what TargetValue returns.
				this.targetValueChanged(this, new Rendario.EventArgs<T>((T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit, value)));
			}
		}

		/// <summary>
		/// If the measured value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double value)
		{
			if (null != this.measuredValueChanged)
			{
				// Unlike the other value events, the measured value is passed on as a raw double,
				// without a unit.
				this.measuredValueChanged(this, new Rendario.EventArgs<double>(value));
			}
		}

		/// <summary>
		/// If the logical limits of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2)
		{
			if (null != this.logicalLimitsChanged)
			{
				// Limit bounds arrive as two doubles in lower, upper order and are wrapped in the
				// same unit as the values.
				this.logicalLimitsChanged(this, new Rendario.EventArgs<Limits<T>>(
					new Limits<T>(
						(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit, value1), 
						(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit, value2))));
			}
		}

		/// <summary>
		/// If the object reports it has finished then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnFinished()
		{
			if (null != this.finished)
			{
				this.finished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// If the object reports an error then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnError(int err)
		{
			if (null != this.error)
			{
				this.error(this, new Rendario.EventArgs<int>(err));
			}
		}

		/// <summary>
		/// If the controllable state of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
		{
			if (null != this.controllableChanged)
			{
				this.controllableChanged(this, new Rendario.EventArgs<bool>(controllable));
			}
		}

		/// <summary>
		/// If the actual value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnValueChanged(double value)
		{
			if (null != this.actualValueChanged)
			{
				this.actualValueChanged(this, new Rendario.EventArgs<T>((T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloat<T>.cache.Unit, value)));
			}
		}

		/// <summary>
		/// If the abortable state of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnAbortableChanged(bool abortable)
		{

			if (null != this.abortableChanged)
			{
				this.abortableChanged(this, new Rendario.EventArgs<bool>(abortable));
			}
		}
	}

	public partial class ObjectModelControlItemFloatPair : ObjectModelObject
	{
		/// <summary>
		/// The names of the two values are stored but not read by any member shown here.
		/// </summary>
		private readonly string firstValueName;
		private readonly string secondValueName;

		public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) 
            : base(sessionInfo, objectName)
		{
			this.firstValueName = firstName;
			this.secondValueName = secondName;
		}

		public ObjectModelControlItemFloatPair(object objectModelObject, string objectName, string firstName, string secondName)
			: base(objectModelObject, objectName)
		{
			this.firstValueName = firstName;
			this.secondValueName = secondName;
		}

		#region Object model replacements

		/// <summary>
		/// The setter is the only accessor; a Point carries both values as X and Y with no unit
		/// attached.
		/// </summary>
		public System.Windows.Point TargetValue
		{
			set
			{
				try
				{
					this.SetTargetValue(value.X, value.Y, CallType.Direct);
				}
				catch (System.ArgumentException e)
				{
					string eText = string.Format("Cannot set the target value of: {0}.", GetType().Name);
					// No bounds check is attempted here, unlike the single-value setter, because
					// no pair limits are read.
					throw ExceptionClassifier.MatchExceptionText(e, eText);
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
		private event EventHandler<Rendario.EventArgs<System.Windows.Point>> actualValueChanged;

		/// <summary>
		/// This event indicates the target value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<System.Windows.Point>> targetValueChanged;

		/// <summary>
		/// This event indicates the measured value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<System.Windows.Point>> measuredValueChanged;

		/// <summary>
		/// This event indicates the logical limits changed
		/// </summary>
		public event EventHandler<Rendario.EventArgs<Limits<System.Windows.Point>>> logicalLimitsChanged;

		/// <summary>
		/// This event indicates the controllable state changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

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
		/// If the target value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnTargetValueChanged(double firstValue, double secondValue)
		{
			if (null != this.targetValueChanged)
			{
				this.targetValueChanged(this, new Rendario.EventArgs<System.Windows.Point>(new System.Windows.Point(firstValue, secondValue)));
			}
		}

		/// <summary>
		/// If the measured value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double firstValue, double secondValue)
		{
			if (null != this.measuredValueChanged)
			{
				this.measuredValueChanged(this, new Rendario.EventArgs<System.Windows.Point>(new System.Windows.Point(firstValue, secondValue)));
			}
		}

		/// <summary>
		/// If the logical limits of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2, double value3, double value4)
		{
			if (null != this.logicalLimitsChanged)
			{
				// The four limit doubles are taken as first and second of the lower point, then
				// first and second of the upper point.
				this.logicalLimitsChanged(this, new Rendario.EventArgs<Limits<System.Windows.Point>>(
					new Limits<System.Windows.Point>(new System.Windows.Point(value1, value2), new System.Windows.Point(value3, value4))));
			}
		}

		/// <summary>
		/// If the actual value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnValueChanged(double value1, double value2)
		{
			if (null != this.actualValueChanged)
			{
				this.actualValueChanged(this, new Rendario.EventArgs<System.Windows.Point>(new System.Windows.Point(value1, value2)));
			}
		}

		/// <summary>
		/// If the finished event of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnFinished()
		{
			if (null != this.finished)
			{
				this.finished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// If the error event of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnError(int err)
		{
			if (null != this.error)
			{
				this.error(this, new Rendario.EventArgs<int>(err));
			}
		}

		/// <summary>
		/// If the control state event of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
		{
			if (null != this.controllableChanged)
			{
				this.controllableChanged(this, new Rendario.EventArgs<bool>(controllable));
			}
		}

		/// <summary>
		/// If the abortable property of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnAbortableChanged(bool abortable)
		{

			if (null != this.abortableChanged)
			{
				this.abortableChanged(this, new Rendario.EventArgs<bool>(abortable));
			}
		}
	}

	public partial class ObjectModelControlItemFloatPair<T> : ObjectModelObject where T : Quantity, new()
	{
		// Keep a static T that is used to get the Unit when constructing
		// a new Type T return value from a double.
		private static T cache = new T();

		private readonly string firstValueName;
		private readonly string secondValueName;

		public ObjectModelControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName)
		{
			this.firstValueName = firstName;
			this.secondValueName = secondName;
		}

		#region Object model replacements

		public Point<T> TargetValue
		{
			set
			{
				try
				{
					// Each coordinate is converted to a plain double before the call, so the unit
					// of T is not checked here.
					this.SetTargetValue((double)value.X, (double)value.Y, CallType.Direct);
				}
				catch (System.ArgumentException e)
				{
					string eText = string.Format("Cannot set the target value of: {0}.", GetType().Name);
					throw ExceptionClassifier.MatchExceptionText(e, eText);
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
		private event EventHandler<Rendario.EventArgs<Point<T>>> actualValueChanged;

		/// <summary>
		/// This event indicates the controllable state changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<bool>> controllableChanged;

		/// <summary>
		/// This event indicates the target value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<Point<T>>> targetValueChanged;

		/// <summary>
		/// This event indicates the measured value changed
		/// </summary>
		private event EventHandler<Rendario.EventArgs<Point<T>>> measuredValueChanged;

		/// <summary>
		/// This event indicates the logical limits changed
		/// </summary>
		public event EventHandler<Rendario.EventArgs<Limits<Point<T>>>> logicalLimitsChanged;

		/// <summary>
		/// This event indicates an error occurred
		/// </summary>
		private event EventHandler<Rendario.EventArgs<int>> error;

		/// <summary>
		/// This event indicates the operation finished
		/// </summary>
		private event EventHandler finished;

		/// <summary>
		/// If the target value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnTargetValueChanged(double firstValue, double secondValue)
		{
			if (null != this.targetValueChanged)
			{
				// Both coordinates use the same cached unit of T, so the pair must share one
				// dimension.
				this.targetValueChanged(this, new Rendario.EventArgs<Point<T>>(new Point<T>((T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, firstValue), (T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, secondValue))));
			}
		}

		/// <summary>
		/// If the measured value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double firstValue, double secondValue)
		{
			if (null != this.measuredValueChanged)
			{
				this.measuredValueChanged(this, new Rendario.EventArgs<Point<T>>(
					new Point<T>((T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, firstValue),
					(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, secondValue))));
			}
		}

		/// <summary>
		/// If the logical limits of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2, double value3, double value4)
		{
			if (null != this.logicalLimitsChanged)
			{
				this.logicalLimitsChanged(this,
					new Rendario.EventArgs<Limits<Point<T>>>(
						new Limits<Point<T>>(new Point<T>(
							(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, value1),
							(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, value2)),
						new Point<T>(
							(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, value3),
							(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, value4)))));
			}

		}

		/// <summary>
		/// If the finished event of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnFinished()
		{
			if (null != this.finished)
			{
				this.finished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// If the error event of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnError(int err)
		{
			if (null != this.error)
			{
				this.error(this, new Rendario.EventArgs<int>(err));
			}
		}

		/// <summary>
		/// If the control state event of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
		{
			if (null != this.controllableChanged)
			{
				this.controllableChanged(this, new Rendario.EventArgs<bool>(controllable));
			}
		}

		/// <summary>
		/// If the actual value of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnValueChanged(double value1, double value2)
		{
			if (null != this.actualValueChanged)
			{
				this.actualValueChanged(this, new Rendario.EventArgs<Point<T>>(
					new Point<T>((T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, value1),
					(T)QuantityDimensionCache.QuantityFrom(ObjectModelControlItemFloatPair<T>.cache.Unit, value2))));
			}
		}

		/// <summary>
		/// If the abortable state of the object changes then this event is raised
		/// </summary>
		private void ObjectModelControlItemFloat_OnAbortableChanged(bool abortable)
		{

			if (null != this.abortableChanged)
			{
				this.abortableChanged(this, new Rendario.EventArgs<bool>(abortable));
			}
		}

		#endregion //Events
	}

	/// <summary>
	/// This class extends the base ControlItem adding memory tables capabilities
	/// </summary>
	public class ObjectModelControlItemFloatPairMemoryTable : ObjectModelControlItemFloatPair
	{
		/// <summary>
		/// A separate memory table wrapper is created for the same object name and session, and
		/// Persistance exposes it for Load and Save.
		/// </summary>
		private ObjectModelMemoryTable objectModelMemoryTable;

		public ObjectModelControlItemFloatPairMemoryTable(
			ISessionInformation sessionInfo,
			string objectName,
			string firstName,
			string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{
			// The wrapper is created eagerly; its constructor looks up the Load and Save methods
			// that IsAvailable reports on.
			objectModelMemoryTable = new ObjectModelMemoryTable(sessionInfo, objectName);
		}

		public IMemoryTablePersistance Persistance
		{
			get 
			{
				return objectModelMemoryTable;
			}
		}

		/// <summary>
		/// Reset is called on the control item's own COM object, not on the memory table wrapper,
		/// so this relies on that object also implementing IMemory.
		/// </summary>
		public void Clear()
		{
			try
			{
				(OMObject as global::Common.IMemory).Reset();
			}

			catch (System.Runtime.InteropServices.COMException e)
			{
				// The COM message is copied into the text as well as kept as the inner exception,
				// so the log entry reads on its own.
				SALException salException = new SALException(
					string.Format("Could not clear the memory table of: {0}. The error occurred was: {1}", GetType().Name, e.Message), e);
				SalLogger.LogException(salException);
				// The exception is logged here before it is thrown, so callers that log it again
				// will record it twice.
				throw salException;				
			}
		}
	}

	/// <summary>
	/// This class extends the base ControlItem adding memory tables capabilities
	/// </summary>
	public class ObjectModelControlItemFloatPairMemoryTableAutoSave : ObjectModelControlItemFloatPairMemoryTable
	{
		public ObjectModelControlItemFloatPairMemoryTableAutoSave(
			ISessionInformation sessionInfo,
			string objectName,
			string firstName,
			string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{
		}

		/// <summary>
		/// This override only forwards to the base implementation and adds no behaviour of its own.
		/// </summary>
		public override void SetTargetValue(double firstValue, double secondValue, CallType type)
		{
			base.SetTargetValue(firstValue, secondValue, type);
		}
	}

	public class ObjectModelControlItemFloatPairMemoryTable<T> : ObjectModelControlItemFloatPair<T>
		where T : Quantity, new()
	{
		private ObjectModelMemoryTable objectModelMemoryTable;

		public ObjectModelControlItemFloatPairMemoryTable(
			ISessionInformation sessionInfo,
			string objectName,
			string firstName,
			string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{
			// As in the non-generic variant, the memory table shares this item's session and
			// object name.
			objectModelMemoryTable = new ObjectModelMemoryTable(sessionInfo, objectName);
		}

		public IMemoryTablePersistance Persistance
		{
			get
			{
				return objectModelMemoryTable;
			}
		}

		public void Clear()
		{
			try
			{
				(OMObject as global::Common.IMemory).Reset();
			}

			catch (System.Runtime.InteropServices.COMException e)
			{
				SALException salException = new SALException(string.Format("Could not clear the memory table of: {0}. The error occurred was: {1}", GetType().Name, e.Message), e);
				SalLogger.LogException(salException);
				throw salException;
			}
		}
	}
}
