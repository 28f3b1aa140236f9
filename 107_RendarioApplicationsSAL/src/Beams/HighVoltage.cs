/*
 * Models a beam's high-voltage control item: the base is built with a 30000 V value and 0 to 30000
 * V limits, the target is kept in a local field seeded by beam type, and settling times are stored
 * as a private copy guarded by a lock.
 */
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class HighVoltage : Infrastructure.ObjectModelControlItemFloat<Voltage>, IHighVoltage
    {
        private Infrastructure.ValueChangeSettlingTimes settlingTimes;
        private object settlingTimesLock = new object();

        public Infrastructure.ValueChangeSettlingTimes SettlingTimes
        {
            get
            {
                // Returns a clone under the lock so callers cannot alter the stored settings; null
                // stays null.
                lock (settlingTimesLock)
                {
                    Infrastructure.ValueChangeSettlingTimes clone = null;
                    if (settlingTimes != null)
                    {
                        clone = (Infrastructure.ValueChangeSettlingTimes)settlingTimes.Clone();
                    }
                    return clone;
                }
            }
            set
            {
                lock (settlingTimesLock)
                {
                    // Clones the incoming value so later edits by the caller do not reach this
                    // object.
                    if (value != null)
                        settlingTimes = (Infrastructure.ValueChangeSettlingTimes)value.Clone();
                    else
                        settlingTimes = null;
                }
            }
        }

        private Voltage targetValue;

        public override Voltage TargetValue
        {
            get
            {
                return this.targetValue;
            }
            set
            {
                // Stored only in this field; nothing here forwards the value to the base item.
                this.targetValue = value;
            }
        }

        public HighVoltage(Infrastructure.ISessionInformation sessionInfo, string objectModelObjectName, BeamType beamType)
            : base(sessionInfo,objectModelObjectName, new Voltage(30000), new Limits<Voltage>(new Voltage(0), new Voltage(30000)))
        {
            // Electron starts at 20000 V, Ion at 30000 V; any other beam type leaves the target at
            // default(Voltage).
            switch (beamType)
            {
                case BeamType.Electron:
                    this.targetValue = new Voltage(20000);
                break;
                case BeamType.Ion:
                    this.targetValue =  new Voltage(30000);
                break;
            }
        }

    }
}
