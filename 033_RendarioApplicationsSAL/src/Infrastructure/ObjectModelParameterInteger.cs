/*
 * Wraps an integer object model parameter, passing int values straight through IParameterInteger
 * with no unit conversion. It can be bound either by session information and object name or to an
 * already obtained object model object. Reads and limit queries turn COM failures into
 * SALException. A write turns ArgumentException into a classified exception, optionally checked
 * against LogicalLimits, and turns COMException into a plain SALException. Private events relay
 * value, limit and access-type changes as SAL event arguments.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.XT.Common.gen;
using DataError = Rendario.Applications.SAL.SharedDataTypes.DataError;
using EventArgs = Rendario.EventArgs;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelParameterInteger : ObjectModelObject
    {
        public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Binds to an object model object supplied by the caller instead of one looked up through
        /// a session.
        /// </summary>
        public ObjectModelParameterInteger(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        public int ActualValue
        {
            get
            {
                try
                {
                    return ((IParameterInteger) OMObject).Value;
                }
                catch (COMException ex)
                {
                    // The message names the runtime type, which here is
                    // "ObjectModelParameterInteger" since this class is not generic.
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), ex);
                }
            }
            set
            {
                try
                {
                    ((IParameterInteger) OMObject).Value = value;
                }
                catch (ArgumentException e)
                {
                    // Replace exception message with our own message
                    string modifiedMessage = string.Format("Cannot set the target value of: {0}.", GetType().Name);
                    // With canUseLogicalLimits set, LogicalLimits is read inside this catch. That
                    // read queries the object model again and logs the call, and a failure there
                    // replaces the classified exception with its own SALException.
                    throw canUseLogicalLimits
                        ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, modifiedMessage, value, LogicalLimits)
                        : ExceptionClassifier.MatchExceptionText(e, modifiedMessage);
                }
                catch (COMException ex)
                {
                    // Unlike the argument case, a COM failure on write is not classified. It is
                    // wrapped with a "Cannot set the value of" message and keeps the original as
                    // inner exception.
                    throw new SALException(string.Format("Cannot set the value of: {0}.", GetType().Name), ex);
                }
            }
        }

        public Limits<int> LogicalLimits
        {
            get
            {
                int value1, value2;

                try
                {
                    ((IParameterInteger) OMObject).Limits(out value1, out value2);
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the limits of: {0}.", GetType().Name), ex);
                }

                // Formatted as, for example, "[out] min=0, [out] max=255" for limits 0 and 255. It
                // is logged under the name "Limits" only once the query succeeds.
                string outputParameters = string.Format("[out] min={0}, [out] max={1}",
                    value1, value2);
                LogObjectModelMethodCall("Limits", outputParameters);

                // Limits come back as plain ints in the order the object model reports them,
                // minimum first.
                return new Limits<int>(value1, value2);
            }
        }

        #region SAL Events

        private event EventHandler<EventArgs<Limits<int>>> logicalLimitsChanged;

        private event EventHandler<EventArgs<int>> actualValueChanged;

        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        #endregion

        #region ObjectModel Events

        private void ObjectModelParameter_OnValueChanged(int newValue)
        {
            // The local copy keeps the null check and the call on the same delegate even if
            // subscribers change concurrently.
            var tempValueChanged = actualValueChanged;
            if (tempValueChanged != null)
            {
                tempValueChanged(this, new EventArgs<int>(newValue));
            }
        }


        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            var tempAccessibleChanged = accessibleChanged;
            if (tempAccessibleChanged != null)
            {
                tempAccessibleChanged(this,
                    new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        private void ObjectModelControlItemInt_OnLogicalLimitsChanged(int value1, int value2)
        {
            var tempLimitsChanged = logicalLimitsChanged;
            if (tempLimitsChanged != null)
            {
                // Limits are forwarded as plain ints, in the order the object model reports them.
                tempLimitsChanged(this, new EventArgs<Limits<int>>(new Limits<int>(value1, value2)));
            }
        }

        #endregion
    }
}
