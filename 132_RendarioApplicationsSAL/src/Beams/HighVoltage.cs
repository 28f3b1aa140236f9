namespace Rendario.Applications.SAL.Beams
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;

    /// <summary>
    ///   The beam high voltage control.
    /// </summary>
    internal class HighVoltage : ObjectModelControlItemFloat<Voltage>, IHighVoltage
    {
        /// <summary>
        /// Backing field for the <see cref="SettlingTimes"/> property.
        /// </summary>
        private ValueChangeSettlingTimes settlingTimes;

        /// <summary>
        /// Gets or sets a new value for SettlingTimes.
        /// </summary>
        public ValueChangeSettlingTimes SettlingTimes
        {
            get
            {
                lock (this.settlingTimesLock)
                {
                    ValueChangeSettlingTimes result = null;
                    if (this.settlingTimes != null)
                    {
                        // A copy is handed out under the lock, so callers cannot change the stored
                        // times from outside.
                        result = (ValueChangeSettlingTimes)this.settlingTimes.Clone();
                    }

                    return result;
                }
            }

            set
            {
                lock (this.settlingTimesLock)
                {
                    if (value != null)
                    {
                        // A copy is stored, so later changes to the caller's object do not affect
                        // this one; null turns settling off.
                        this.settlingTimes = (ValueChangeSettlingTimes)value.Clone();
                    }
                    else
                    {
                        this.settlingTimes = null;
                    }
                }
            }
        }
        /// <summary>
        ///   Initializes a new instance of the <see cref="HighVoltage" /> class.
        /// </summary>
        /// <param name="sessionInfo">
        ///   The session information.
        /// </param>
        /// <param name="objectModelObjectName">
        ///   The RENDARIO Object Model name.
        /// </param>
        public HighVoltage(ISessionInformation sessionInfo, string objectModelObjectName) : base(sessionInfo, objectModelObjectName)
        {
        }

        /// <summary>
        /// Gets or sets the value of the control item.
        /// </summary>
        /// <value>
        /// Electron high voltage in Volts.
        /// </value>
        public override Voltage TargetValue
        {
            get
            {
                return base.TargetValue;
            }

            set
            {
                // The setter blocks the calling thread for the settling time after sending the new
                // voltage.
                this.DoSetHighVoltage(value, this.GetSetHighVoltageSettlingTime(value));
            }
        }

        /// <summary>
        /// Gets the set high voltage settling time.
        /// </summary>
        /// <param name="toHighVoltage">To high voltage.</param>
        /// <param name="fromHighVoltage">From high voltage.</param>
        /// <returns>Returns settlement time, can be null.</returns>
        public double? GetSetHighVoltageSettlingTime(Voltage toHighVoltage, Voltage fromHighVoltage = null)
        {
            // This is read without the lock as a quick exit; it is checked again under the lock
            // below.
            if (this.settlingTimes == null)
            {
                return null;
            }

            if (fromHighVoltage == null)
            {
                // With no start value given, the current target is used as the start value.
                fromHighVoltage = this.TargetValue;
            }

            var settlingTime = 0d;
            lock (this.settlingTimesLock)
            {
                // Settling applies only when the step is more than 20% of the target. From 10000 V
                // to 5000 V the step is 5000, above 1000, so it waits; from 5000 V to 10000 V the
                // step is 5000, above 2000, so it waits too; from 9000 V to 10000 V the step is
                // 1000, not above 2000, so there is no wait.
                if (this.settlingTimes != null && Math.Abs(fromHighVoltage - toHighVoltage) > (0.2 * toHighVoltage))
                {
                    settlingTime = this.settlingTimes.GetSettlingTime(fromHighVoltage, toHighVoltage);
                }
            }

            // The result is null only when no settling times are set; a small step gives 0.
            return settlingTime;
        }

        #region set high voltage
        /// <summary>
        /// Requests high voltage setting.
        /// </summary>
        /// <param name="highVoltage">Setting high voltage in V.</param>
        /// <param name="settlingTime">Setting of high voltage can be influenced by settling time when obsolete values are afflicting regulation</param>
        private void DoSetHighVoltage(Voltage highVoltage, double? settlingTime)
        {
            // The voltage is sent first and the wait comes after, so the call returns only once
            // settling is over.
            base.TargetValue = highVoltage;
            if (settlingTime.HasValue)
            {
                this.WaitSettlingTime(settlingTime.Value);
            }
        }

        private object settlingTimesLock = new object();

        /// <summary>
        /// Waits the settling time.
        /// </summary>
        /// <param name="settlingTime">Time before high voltage settling finish from the previous to the new value.</param>
        private void WaitSettlingTime(double settlingTime)
        {
            // Zero or a negative time skips the sleep.
            if (settlingTime > double.Epsilon)
            {
                // The settling time is in seconds and becomes milliseconds, cut toward zero; 1.5
                // becomes 1500.
                Sleeping.Sleep((int)(settlingTime * 1000));
            }
        }
        #endregion
    }
}
