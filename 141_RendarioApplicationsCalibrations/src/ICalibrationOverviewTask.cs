/*
 * Defines a controllable task that exposes its calibration data statuses as a tree.
 */
using System;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Calibrations.BusinessLogic.Tasks {
   public interface ICalibrationOverviewTask : IControllableTask {
        /// <summary>
        /// Get-only, so callers can read the overview but cannot replace it through this interface.
        /// </summary>
        TreeNode<String, CalibrationOverviewTask.CalibrationDataStatus> CalibrationDataStatusOverview { get; }
    }
}
