// Navigation strategy of the microscope access layer that no part holds, for the bulk stage: the general strategy
// and the stage's own choices (compucentric rotation and tilt, the region to move to, Z moves and precision).
namespace Rendario.Applications.SAL.NavigationDevices
{
    public class BulkStageNavigationStrategy : NavigationStrategy
    {
        public bool CompucentricRotation { get; set; }

        public bool CompucentricAlphaTilt { get; set; }

        public string Region { get; set; }

        public bool LimitMoveLengthForInsertableDevices { get; set; }

        public bool AdjustElectronWorkingDistanceWithZMoves { get; set; }

        public bool CompensatePrecisionUsingBacklashMoves { get; set; }

        public bool UseZYLink { get; set; }

        public bool CompensateSampleTiltDuringZMoves { get; set; }
        
        public bool PretiltedHolderCorrection { get; set; }
    }
}
