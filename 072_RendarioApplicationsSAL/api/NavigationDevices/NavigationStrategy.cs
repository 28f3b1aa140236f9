// Navigation strategy of the microscope access layer that no part holds: what the stage and beams do around a navigation move.
namespace Rendario.Applications.SAL
{
    public class NavigationStrategy
    {
        public bool BlankEBeamDuringMove { get; set; }

        public bool BlankIBeamDuringMove { get; set; }

        public bool CompensatePrecisionUsingBeamShift { get; set; }

        public NavigationDevices.LimitsEvaluationStrategy LimitsEvaluationStrategy { get; set; }

        public bool ResetBeamShiftToZero { get; set; }

        public bool RestartEBeamImagingFilters { get; set; }

        public bool RestartIBeamImagingFilters { get; set; }
    }
}
