using System;
using System.Windows;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{
	/// <summary>
	/// This class is the base class for SAl classes that expect to
	/// wrap ObjectModelparameter objects that are represented as float pairs.
	/// </summary>
	public class ObjectModelParameterFloatPair : ObjectModelObject
	{
		/// <summary>
		/// Constructor to create object that is run independent - 
		/// basically the session info is the only thing required
		/// </summary>
		public ObjectModelParameterFloatPair(ISessionInformation sessionInfo, string objectName):
			base(sessionInfo, objectName)	
		{}

		public ObjectModelParameterFloatPair(global::Common.RendarioObjectmodelObject objectModel, string objectName) :
			base(objectModel, objectName)
		{}

		public ObjectModelParameterFloatPair(object objectModelObject, string objectName) :
			base(objectModelObject, objectName)
		{}

		/// <summary>
		/// Packs the two components into a Point, X first, then Y.
		/// </summary>
		private void ObjectModelParameter_OnValueChanged(double newValueX, double newValueY)
		{
			// A local copy of the delegate, so an unsubscribe on another thread between the check
			// and the call cannot cause a null call.
			var handler = actualValueChanged;
			if (handler != null)
			{
				handler(this, new EventArgs<Point>(new Point(newValueX, newValueY)));
			}
		}

		private void ObjectModelParameter_OnAccessibleChanged(global::Common.enAccessType accessType)
		{
			var handler = accessibleChanged;
			if (handler != null)
			{
				handler(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
			}
		}

		/// <summary>
		/// The first pair of values is taken as the lower limit point and the second as the upper.
		/// </summary>
		private void ObjectModelFloatPair_OnLogicalLimitsChanged(double value1X, double value1Y, double value2X, double value2Y)
		{
			var handler = logicalLimitsChanged;
			if (handler != null)
			{
				handler(this, new EventArgs<Limits<System.Windows.Point>>(new Limits<System.Windows.Point>(new System.Windows.Point(value1X, value1Y), new System.Windows.Point(value2X, value2Y))));
			}
		}
		/// <summary>
		/// These events are private and have no public accessors, so only code inside this class
		/// can subscribe.
		/// </summary>
		private event EventHandler<Rendario.EventArgs<Limits<System.Windows.Point>>> logicalLimitsChanged;
		event EventHandler<Rendario.EventArgs<System.Windows.Point>> actualValueChanged;
		event EventHandler<Rendario.EventArgs<AccessType>> accessibleChanged;
	}
}
