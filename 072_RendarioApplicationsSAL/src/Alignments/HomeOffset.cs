/*
 * Exposes a home offset object-model item whose value, limits and events are not implemented.
 * Reading or writing ActualValue and reading LogicalLimits throw NotSupportedException. Both
 * events accept subscribers but never raise anything.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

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
        /// The add and remove accessors are empty and keep no handler, so subscribing succeeds but
        /// no handler is ever called.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<double>> ActualValueChanged
        {
            add { }
            remove { }
        }

        public event System.EventHandler<Rendario.EventArgs<Limits<double>>> LogicalLimitsChanged
        {
            add { }
            remove { }
        }

        public Limits<double> LogicalLimits
        {
            get { throw new System.NotSupportedException("This command is not supported on this version of xT."); }
        }

        /// <summary>
        /// Both the getter and the setter throw, so a caller must handle NotSupportedException
        /// before relying on this value.
        /// </summary>
        public double ActualValue
        {
            get
            {
                throw new System.NotSupportedException("This command is not supported on this version of xT.");
            }
            set
            {
                throw new System.NotSupportedException("This command is not supported on this version of xT.");
            }
        }
    }
}
