/*
 * Wraps the home offset object-model object. Every property getter, property setter and event
 * accessor throws NotSupportedException, so callers must treat the object as unsupported.
 * Construction succeeds and only passes the session and name to the base class and keeps copies of
 * them.
 */
using System;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Alignments
{
    public class HomeOffset : ObjectModelObject, IHomeOffset
    {
        readonly ISessionInformation sessionInfo;
        readonly string objectName;

        public HomeOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
        }

        #region IActualValue<double> Members

        /// <summary>
        /// Even subscribing throws. A caller that attaches handlers to the IActualValue members
        /// fails when it attaches them, not later.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<double>> ActualValueChanged
        {
            add { throw new NotSupportedException("This command is not supported on this version of xT."); }
            remove { throw new NotSupportedException("This command is not supported on this version of xT."); }
        }

        #endregion

        #region ILogicalLimits<double> Members

        /// <summary>
        /// Reading the limits throws instead of returning empty limits. Any range check against
        /// them has to catch NotSupportedException.
        /// </summary>
        public Limits<double> LogicalLimits
        {
            get
            {
                throw new NotSupportedException("This command is not supported on this version of xT.");
            }
        }

        public event EventHandler<Rendario.EventArgs<Limits<double>>> LogicalLimitsChanged
        {
            add { throw new NotSupportedException("This command is not supported on this version of xT."); }
            remove { throw new NotSupportedException("This command is not supported on this version of xT."); }
        }

        #endregion

        /// <summary>
        /// Both reading and writing throw, and no stored value sits behind this property.
        /// </summary>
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
