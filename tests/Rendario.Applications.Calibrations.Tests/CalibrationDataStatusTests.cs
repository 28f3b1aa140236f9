/*
 * Builds a CalibrationDataStatus from a list of statuses and checks how
 * GetOverallCalibrationStatus combines them.
 */
using Rendario.Applications.Calibrations.BusinessLogic.Tasks;
using Xunit;
using Status = Rendario.Applications.Calibrations.BusinessLogic.Tasks.CalibrationOverviewTask.CalibrationStatus;

namespace Rendario.Applications.Calibrations.Tests
{
    public class CalibrationDataStatusTests
    {
        private static Status Overall(params Status[] statuses)
        {
            var data = new CalibrationOverviewTask.CalibrationDataStatus();
            for (var i = 0; i < statuses.Length; i++)
            {
                // Distinct keys let the same status appear more than once without a duplicate-key
                // Add.
                data.Calibrations.Add("calibration " + i, statuses[i]);
            }

            return data.GetOverallCalibrationStatus();
        }

        [Fact]
        public void OneMissingCalibrationMakesTheGroupNotCalibrated()
        {
            // Any NotCalibrated decides the result; otherwise any Calibrated does; Unknown and
            // NotApplicable alone, or no entries at all, give NotApplicable.
            Assert.Equal(Status.NotCalibrated, Overall(Status.Calibrated, Status.NotCalibrated, Status.Calibrated));
            Assert.Equal(Status.Calibrated, Overall(Status.NotApplicable, Status.Calibrated, Status.Unknown));
            Assert.Equal(Status.NotApplicable, Overall(Status.Unknown, Status.NotApplicable));
            Assert.Equal(Status.NotApplicable, Overall());
        }
    }
}
