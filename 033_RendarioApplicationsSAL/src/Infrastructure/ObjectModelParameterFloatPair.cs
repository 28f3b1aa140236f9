using System;
using System.Security;
using System.Windows;
using Rendario.XT.Common.gen;



namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Part of the SAL(Scanning Abstraction Layer) to microscopes, Object Model Implementation.
    /// </summary>
    public class ObjectModelParameterFloatPair : ObjectModelObject
    {
        /// <summary>
        /// Initializes a new instance of the ObjectModelParameterFloatPair class that represents an instrument paramaters with an actual floating pair value.
        /// This Object is Unmanaged.
        /// </summary>
        /// <param name="sessionInfo">The session information. Previously retrieved.</param>
        /// <param name="objectName">The path, within the instruments object model model to this parameter. For example, as retrieved from CIMX </param>
        public ObjectModelParameterFloatPair(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ObjectModelParameterFloatPair class that represents an instrument paramaters with an actual floating pair value.
        /// This Object is Managed.
        /// </summary>
        /// <param name="objectModel">The COM object model object that Application.xTObjectModel returns.</param>
        /// <param name="objectName">The path, within the instruments object model model to this parameter. For example, as retrieved from CIMX </param>
        public ObjectModelParameterFloatPair(RendarioObjectmodelObject objectModel, string objectName)
            : base(objectModel, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ObjectModelParameterFloatPair class that represents an instrument paramaters with an actual floating pair value.
        /// This Object is Managed.
        /// </summary>
        /// <param name="objectModelObject">The COM object model object that was extracted out of an instance of RendarioObjectmodelObject.</param>
        /// <param name="objectName">The path, within the instruments object model model to this parameter. For example, as retrieved from CIMX </param>
        public ObjectModelParameterFloatPair(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        /// <summary>
        /// On logical limits changed
        /// </summary>
        /// <summary>
        /// The pair of values the object model parameter holds.
        /// </summary>
        public Point ActualValue
        {
            get
            {
                double firstValue, secondValue;
                ((ParameterFloatPair)OMObject).GetValue(out firstValue, out secondValue);
                return new Point(firstValue, secondValue);
            }
            set
            {
                ((ParameterFloatPair)OMObject).SetValue(value.X, value.Y);
            }
        }

        private event EventHandler<EventArgs<Limits<Point>>> logicalLimitsChanged;

        /// <summary>
        /// On actual value changed
        /// </summary>
        private event EventHandler<EventArgs<Point>> actualValueChanged;

        /// <summary>
        /// On accessible changed
        /// </summary>
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        /// <summary>
        /// What to do if the floatPair changes.
        /// </summary>
        /// <param name="newValueX">The new valueX.</param>
        /// <param name="newValueY">The new valueY.</param>
        private void ObjectModelParameter_OnValueChanged(double newValueX, double newValueY)
        {
            // Raises the event only when a subscriber exists; with none, the change is dropped.
            if (this.actualValueChanged != null)
            {
                this.actualValueChanged(this, new EventArgs<Point>(new Point(newValueX, newValueY)));
            }
        }

        /// <summary>
        /// On accessible changed
        /// </summary>
        /// <param name="accessType">The access type.</param>
        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            if (accessibleChanged != null)
            {
                // Subscribers get the SAL access type, converted from the platform enum by
                // ConvertAccessType.
                this.accessibleChanged(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        /// <summary>
        /// Objects the model floatpair on logical limits changed.
        /// </summary>
        /// <param name="value1X">The value1X.</param>
        /// <param name="value1Y">The value1Y.</param>
        /// <param name="value2X">The value2X.</param>
        /// <param name="value2Y">The value2Y.</param>
        private void ObjectModelFloatPair_OnLogicalLimitsChanged(double value1X, double value1Y, double value2X, double value2Y)
        {
            if (this.logicalLimitsChanged != null)
            {
                // The first point is built from value1X and value1Y and the second from value2X
                // and value2Y, in that order; for example (0, 0, 10, 5) gives limits from (0,0) to
                // (10,5).
                this.logicalLimitsChanged(this, new EventArgs<Limits<Point>>(new Limits<Point>(new Point(value1X, value1Y), new Point(value2X, value2Y))));
            }
        }
    }
}
