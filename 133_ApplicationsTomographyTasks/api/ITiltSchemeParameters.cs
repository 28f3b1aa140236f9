// Added: the tilt scheme of the running tilt series, written from its callers.
using System.Collections.Generic;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Data
{
    public interface ITiltSchemeParameters
    {
        TiltSchemeType TiltSchemeType { get; }
        bool IsDoseSymmetric { get; }
        bool IsSingleTilt { get; }
        int DoseSymmetricGroups { get; }
        double DoseSymmetricRangeAngleInRadians { get; }
        bool ManualMaxAnglesForDoseSymmetric { get; }
        double StartAngleInRadians { get; }
        double MaxPositiveAngleInRadians { get; }
        double MaxNegativeAngleInRadians { get; }
        /// <summary>The tilt angles of each branch of the scheme.</summary>
        IDictionary<int, IList<double>> TiltSchemeAngles { get; }
        BackLashADirection BackLashADirection { get; }
        double Dose { get; }

        /// <summary>The tilt angle of the current step, in degrees.</summary>
        double CurrentTiltAngle { get; set; }
        int CurrentTiltId { get; set; }
        double CurrentHolderPredictionAngleInRadians { get; set; }
        ExecutionStep FirstTiltSeriesStep { get; }
        ExecutionStep CurrentExecutionStep { get; set; }
        int ExecutedTiltSeries { get; set; }

        /// <summary>Starts the run of a batch position whose stage stands at the given alpha tilt.</summary>
        void UpdateBatchRun(double alphaTilt);
    }
}
