/*
 * Decides whether the mirror detector shutter has to be inserted for a given view. InsertNeeded
 * asks the leak current predictor how much leak current the view's pattern list would add, and
 * compares that with the headroom between the maximum and the present leak current. It also checks
 * whether the time to reach the maximum is at or below a fixed threshold; either condition alone
 * is enough. All object model parameters and the four pattern lists are bound in the constructor.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Applications.SAL.Patterning;

    /// <summary> Class that implements the IRetractableMdShutter interface. </summary>
    internal class RetractableMdShutter : RetractableDetector, IRetractableMdShutter
    {
        /// <summary>
        /// Intermediate results of the last InsertNeeded call, overwritten on each call.
        /// </summary>
        private bool insertNeededDueToLifeTimeLeakPrediction;
        private bool insertNeededDueLowTimeToReachMaxLeak;
        private double leakPredictionValue;

        private OMLeakCurrentPredictor leakCurrentPredictor;
        private ObjectModelParameterFloat maximumLeakCurrent;
        private ObjectModelParameterFloat leakCurrent;
        private ObjectModelParameterFloat timeToReachMaxLeakCurrent;
        private OMPatternList patternList1;
        private OMPatternList patternList2;
        private OMPatternList patternList3;
        private OMPatternList patternList4;
        private OMPatternList[] patternLists;

        /// <summary>
        /// Threshold in minutes; InsertNeeded multiplies it by 60, so the comparison is against
        /// 900.
        /// </summary>
        public const int leakCurrentThresholdInMinutes = 15;

        public RetractableMdShutter(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName) 
        {
            this.leakCurrentPredictor = new OMLeakCurrentPredictor(sessionInfo, @"Instrument.Detectors.MirrorDetector.LeakCurrentPredictor");
            this.maximumLeakCurrent = new ObjectModelParameterFloat(sessionInfo, @"Instrument.Detectors.MirrorDetector.MaximumLeakCurrent");
            this.leakCurrent = new ObjectModelParameterFloat(sessionInfo, @"Instrument.Detectors.MirrorDetector.LeakCurrent");
            this.timeToReachMaxLeakCurrent = new ObjectModelParameterFloat(sessionInfo, @"Instrument.Detectors.MirrorDetector.TimeToReachMaxLeakCurrent");

            this.patternList1 = new OMPatternList(sessionInfo, @"Instrument.Patterning.PatternLists.PatternList1");
            this.patternList2 = new OMPatternList(sessionInfo, @"Instrument.Patterning.PatternLists.PatternList2");
            this.patternList3 = new OMPatternList(sessionInfo, @"Instrument.Patterning.PatternLists.PatternList3");
            this.patternList4 = new OMPatternList(sessionInfo, @"Instrument.Patterning.PatternLists.PatternList4");

            // Array position plus one is the view index: view 1 uses PatternList1 and view 4 uses
            // PatternList4.
            this.patternLists = new OMPatternList[] {this.patternList1, this.patternList2, this.patternList3, this.patternList4};            
        }

        /// <summary> Shows whether insertion of mirror detector is needed. </summary>
        public bool InsertNeeded(int viewIndex)
        {
            // viewIndex is 1-based; 0 or any value above 4 throws IndexOutOfRangeException.
            this.leakPredictionValue = this.leakCurrentPredictor.GetLeakCurrentIncrease(this.patternLists[viewIndex-1].PatternList);
            // Example: a maximum of 10 and a present value of 7 leave a headroom of 3, so a
            // predicted increase of 3.5 requires insertion and 2.5 does not, unless the time check
            // below triggers.
            this.insertNeededDueToLifeTimeLeakPrediction = this.leakPredictionValue > (this.maximumLeakCurrent.ActualValue - this.leakCurrent.ActualValue);
            this.insertNeededDueLowTimeToReachMaxLeak = this.timeToReachMaxLeakCurrent.ActualValue <= RetractableMdShutter.leakCurrentThresholdInMinutes * 60;
            return (this.insertNeededDueLowTimeToReachMaxLeak || this.insertNeededDueToLifeTimeLeakPrediction);
        }
    }
}
