/*
 * Represents a home offset as an object model object named by objectName. Its members throw
 * instead of talking to the instrument: subscribing to or unsubscribing from either event throws
 * NotImplementedException. Reading LogicalLimits, and reading or writing ActualValue, throws
 * NotSupportedException. Callers must be ready for these exceptions on every member.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;
using Rendario.EventArgs;

namespace Rendario.Applications.SAL.Alignments
{
    public class HomeOffset : ObjectModelObject, IHomeOffset
    {
        private readonly ISessionInformation sessionInfo;
        private readonly string objectName;

        public HomeOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
        }

        /// <summary>
        /// Both add and remove throw, so even a += from a caller fails at the point of
        /// subscription, not later when a value changes.
        /// </summary>
        public event EventHandler<EventArgs<double>> ActualValueChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        public event EventHandler<EventArgs<Limits<double>>> LogicalLimitsChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The getter throws NotSupportedException, so no limits can be read through this type.
        /// </summary>
        public Limits<double> LogicalLimits
        {
            get { throw new NotSupportedException("This command is not supported on this version of xT."); }
        }

        public double ActualValue
        {
            get
            {
                throw new NotSupportedException("This command is not supported on this version of xT.");
            }

            set
            {
                throw new NotSupportedException("This command is not supported on this version of xT.");
            }
        }
    }
}
