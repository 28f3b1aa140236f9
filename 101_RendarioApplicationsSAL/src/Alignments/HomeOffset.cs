/*
 * Wraps a floating-point home offset parameter of the object model. It reads the limits and reads
 * or writes the value through GetHomeOffsetObject().GetObject() on every access instead of caching
 * them, so each result reflects the object model at the moment of the call. The two private
 * handlers turn raw limit and value notifications into the public LogicalLimitsChanged and
 * ActualValueChanged events, with this instance as sender.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using System;
using Rendario.XT.Instrument.gen;
using IStageHomeOffset = Rendario.Applications.SAL.Positioning.IHomeOffset;

namespace Rendario.Applications.SAL.Alignments
{
    public partial class HomeOffset : ObjectModelObject, Rendario.Applications.SAL.Positioning.IHomeOffset
    {
        #region Fields
        private readonly ISessionInformation sessionInfo;
        private readonly string objectName;
        private TypedObjectModelObject<ParameterFloat> homeOffsetObject;
        #endregion

        #region Constructor
        public HomeOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
        }
        #endregion

        #region Events
        public event EventHandler<Rendario.EventArgs<double>> ActualValueChanged;
        public event EventHandler<Rendario.EventArgs<Applications.SAL.Limits<double>>> LogicalLimitsChanged;
        #endregion

        #region HomeOffset
        #region Properties

        /// <summary>
        /// Home offset limits.
        /// </summary>
        public Limits<double> LogicalLimits
        {
            get
            {
                double min;
                double max;
                // Both bounds come back through out parameters and are returned as a Limits pair
                // with the minimum first. For example, bounds of -5 and 5 give Limits(-5, 5).
                GetHomeOffsetObject().GetObject().Limits(out min, out max);
                return new Limits<double>(min, max);
            }
        }

        /// <summary>
        /// Sets or gets actual value of HomeOffset.
        /// </summary>
        public double ActualValue
        {
            get
            {
                return GetHomeOffsetObject().GetObject().Value;
            }
            set
            {
                GetHomeOffsetObject().GetObject().Value = value;
            }
        }


        #endregion

        #region Methods
        private void HomeOffset_OnLimitsChanged(double minValue, double maxValue)
        {
            // The null-conditional invoke skips raising when nobody has subscribed. It reads the
            // delegate only once, so an unsubscription between the check and the call cannot cause
            // a null call.
            LogicalLimitsChanged?.Invoke(this, new Rendario.EventArgs<Applications.SAL.Limits<double>>
                (new Applications.SAL.Limits<double>(minValue, maxValue )));
        }

        private void HomeOffset_OnValueChanged(double newValue)
        {
            // Wraps the new value in EventArgs and forwards it unchanged, with this object as
            // sender; nothing is raised when there are no subscribers.
            ActualValueChanged?.Invoke(this, new Rendario.EventArgs<double>(newValue));
        }
        #endregion
        #endregion
    }
}
