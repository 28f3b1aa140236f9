/*
 * Test doubles for the session, tilt-scheme and sequencer-settings interfaces that the tests hand
 * to activities. Session returns fixed values: batch mode, no helical or multigrid mode, no email
 * and a null DMP session. TiltScheme is made of plain settable properties that tests assign
 * directly. SequencerSettings exposes only the microscope settings repository as settable and
 * returns null for the other two members.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Tests
{
    // The acquisition settings that the user sets up and hands to the batch.
    internal class Session : ISessionParameters
    {
        public string SessionId => "1";
        public string SessionName => "Batch";
        public bool BatchMode => true;
        public bool HelicalMode => false;
        public bool IsMultigridSession => false;
        /// <summary>
        /// The enum members return their default value, the one whose underlying number is 0.
        /// </summary>
        public SpecimenType SpecimenType => default;
        public DoseFractionsFormat DoseFractionsFormat => default;
        public bool SendEmailNotification => false;
        public string EmailRecipientsList => null;
        /// <summary>
        /// A null DMP session means any code that reads it gets nothing to call.
        /// </summary>
        public Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.IDMPSession DMPSession => null;
    }

    // The tilt scheme that the user sets up and hands to the acquisition.
    internal class TiltScheme : ITiltSchemeParameters
    {
        public TiltSchemeType TiltSchemeType { get; set; }
        public bool IsDoseSymmetric { get; set; }
        public bool IsSingleTilt { get; set; }
        public int DoseSymmetricGroups { get; set; }
        public double DoseSymmetricRangeAngleInRadians { get; set; }
        public bool ManualMaxAnglesForDoseSymmetric { get; set; }
        public double StartAngleInRadians { get; set; }
        public double MaxPositiveAngleInRadians { get; set; }
        public double MaxNegativeAngleInRadians { get; set; }
        public IDictionary<int, IList<double>> TiltSchemeAngles { get; set; }
        public BackLashADirection BackLashADirection { get; set; }
        public double Dose { get; set; }
        public double CurrentTiltAngle { get; set; }
        public int CurrentTiltId { get; set; }
        public double CurrentHolderPredictionAngleInRadians { get; set; }
        /// <summary>
        /// The first tilt-series step starts at ExecutionStep.InitialExecutionStep, while
        /// CurrentExecutionStep starts at the type's default until a test sets it.
        /// </summary>
        public ExecutionStep FirstTiltSeriesStep { get; set; } = ExecutionStep.InitialExecutionStep;
        public ExecutionStep CurrentExecutionStep { get; set; }
        public int ExecutedTiltSeries { get; set; }
        /// <summary>
        /// UpdateBatchRun ignores the angle, so callers get no batch-run update from this double.
        /// </summary>
        public void UpdateBatchRun(double alphaTilt) { }
    }

    // The presets that the batch's sequencer hands to its activities.
    internal class SequencerSettings : ITomoSequencerSettings
    {
        public IMicroscopeConfigRepository MicroscopeSettingsService { get; set; }
        /// <summary>
        /// Both members return null, so only activities that need no auto-function parameters or
        /// shift calculator can run with these settings.
        /// </summary>
        public IAutoFunctionParametersSetting AutoFunctionParameters => null;
        public IMeasureShiftSettingsCalculator MeasureShiftSettingsCalculator => null;
    }
}
