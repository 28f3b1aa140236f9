using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Applications.SAL.Session;
using Rendario.Common;
using Rendario.Common.Quantities;
using IAdaptionAlgorithms = Rendario.Applications.SAL.Positioning.IAdaptionAlgorithms;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Represents an Exchange HomeOffset.
    /// </summary>
    public class HomeOffset : ObjectModelObject, IHomeOffset
    {
        private readonly ISessionInformation sessionInfo;
        private readonly String objectName;

        /// <summary>
        /// Creates a new instance of Home Offset.
        /// </summary>
        /// <param name="sessionInfo">Object for session-related methods.</param>
        /// <param name="objectName">Object model name.</param>
        public HomeOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
        }

        /// <summary>
        /// Event indicates the value has changed.
        /// </summary>
        public event EventHandler<EventArgs<Double>> ActualValueChanged
        {
            // Even subscribing throws, so callers must not attach a handler to this offset.
            add
            {
                throw new NotImplementedException();
            }
            remove
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gets the logical limit of the HomeOffset.
        /// </summary>
        /// <exception cref="NotSupportedException">This method is not supported by this service.</exception>
        public Limits<Double> LogicalLimits
        {
            get
            {
                throw new NotSupportedException("This command is not supported on this version of xT.");
            }
        }

        /// <summary>
        /// Event indicates the logical limit of the HomeOffset has changed.
        /// </summary>
        public event EventHandler<EventArgs<Limits<Double>>> LogicalLimitsChanged
        {
            add
            {
                throw new NotImplementedException();
            }
            remove
            {
                throw new NotImplementedException();
            }
        }
        
        /// <summary>
        /// Gets or sets HomeOffset.
        /// <param name="value">New Homeoffset.</param>
        /// <exception cref="NotSupportedException">This method is not supported by this service.</exception>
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
