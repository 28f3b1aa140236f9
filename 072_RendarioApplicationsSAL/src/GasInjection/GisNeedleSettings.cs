/*
 * Holds the needle insert and retract delays, in seconds. GisManager copies them from the
 * single-GIS settings, and GisNeedleControl waits that long after each move.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    internal class GisNeedleSettings
    {
        private double needleInsertDelayTime;
        private double needleRetractDelayTime;

        public double NeedleInsertDelayTime
        {
            get => this.needleInsertDelayTime;
            set => this.needleInsertDelayTime = value;
        }
        
        public double NeedleRetractDelayTime
        {
            get => this.needleRetractDelayTime;
            set => this.needleRetractDelayTime = value;
        }
    }
}
