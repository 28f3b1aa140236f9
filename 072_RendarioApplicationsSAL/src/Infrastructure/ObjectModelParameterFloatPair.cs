using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.XT.Common.gen;
using RendarioGen = Rendario.XT.Imaging.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// This class represents a parameter of type set of two float values, one for each axis.
    /// </summary>
    public class ObjectModelParameterFloatPair : ObjectModelObject
    {
        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        /// <param name="sessionInfo">contains information about the session</param>
        /// <param name="objectName">name of the ObjectModel object</param>
        public ObjectModelParameterFloatPair(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        /// <summary>
        /// Instantiates a new instance of this class encapsulating one of the object models contained in RendarioObjectmodelObject.
        /// </summary>
        /// <param name="objectModel">the object contained in the RendarioObjectmodelObject class</param>
        /// <param name="objectName">read-only property containing the name of the object model contained in RendarioObjectmodelObject</param>
        public ObjectModelParameterFloatPair(RendarioObjectmodelObject objectModel, string objectName) : base(objectModel, objectName)
        {
        }

        /// <summary>
        /// Instantiates a new instance of this class encapsulating the given ObjectModel object.
        /// </summary>
        /// <param name="objectModelObject">the ObjectModel object</param>
        /// <param name="objectName">name of the ObjectModel object</param>
        public ObjectModelParameterFloatPair(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }

        /// <summary>
        /// These events have no public accessors and are raised only from the handlers below.
        /// </summary>
        private event EventHandler<EventArgs<Limits<Point>>> logicalLimitsChanged;
        private event EventHandler<EventArgs<Point>> actualValueChanged;
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        #region Internals
        /// <summary>
        /// The two doubles become one Point, with X first and Y second.
        /// </summary>
        void ObjectModelParameter_OnValueChanged(double newValueX, double newValueY)
        {
            // Copying the delegate first means a subscriber that leaves between the null check and
            // the call cannot cause a NullReferenceException.
            EventHandler<EventArgs<Point>> handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<Point>(new Point(newValueX, newValueY)));
            }
        }

        /// <summary>
        /// The platform access type goes through ConvertAccessType before it is raised, so
        /// subscribers only ever see the SAL AccessType.
        /// </summary>
        void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            EventHandler<EventArgs<AccessType>> handler = accessibleChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        /// <summary>
        /// The four doubles become the first and second Point of the Limits, in that order:
        /// (value1X, value1Y) and then (value2X, value2Y).
        /// </summary>
        void ObjectModelFloatPair_OnLogicalLimitsChanged(double value1X, double value1Y, double value2X, double value2Y)
        {
            EventHandler<EventArgs<Limits<Point>>> handler = logicalLimitsChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<Limits<Point>>(new Limits<Point>(new Point(value1X, value1Y), new Point(value2X, value2Y))));
            }
        }
        #endregion
    }
}
