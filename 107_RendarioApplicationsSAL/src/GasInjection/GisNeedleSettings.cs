/*
 * Stores two read-write delay values for a GIS needle, one for insertion and one for retraction,
 * as doubles; the setters accept any value without range or sign checks, and both start at 0.0.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class GisNeedleSettings
    {
        private double needleInsertDelayTime;
        private double needleRetractDelayTime;

        public double NeedleInsertDelayTime
        {
            get
            {
                return needleInsertDelayTime;
            }
            set
            {
                needleInsertDelayTime = value;
            }
        }

        public double NeedleRetractDelayTime
        {
            get
            {
                return needleRetractDelayTime;
            }
            set
            {
                needleRetractDelayTime = value;
            }
        }
    }
}
