/*
 * Fills in a holder calibration record from the current session and instrument state, then hands
 * it to a save task. Execute first runs PrepareTask, which updates in place the calibration object
 * held in the activity data. It sets the magnification, the start-angle stage position, the
 * settings, the optimized position and a description. It then points the save task at that object
 * and at the configured file name and directory.
 */
namespace Applications.Tomography.Tasks
{
    using Applications.Tomography.BusinessLogic;
    using Applications.Tomography.BusinessLogic.OptimizedPosition;
    using Applications.Tomography.Datamodel.HolderCalibration;
    using Applications.Tomography.Tasks.Data;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Tasks;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// This activity saves holder calibration
    /// </summary>
    [Description("Save Holder Calibration File")]
    public class SaveHolderCalibrationActivity : ITask
    {
        private readonly ISaveHolderCalibrationTask _saveHolderCalibrationTask;
        private readonly ITomoActivityData _tomoActivityData;
        private readonly IOptimizedPositionCalibration _optimizedPositionCalibration;
        /// <summary>
        /// Supplied by the builder as either the TEM or the STEM magnification reader, so the same
        /// activity records the magnification for whichever imaging mode it was built for.
        /// </summary>
        private readonly Func<IMagnification> _getMagnificationFunc;
        
        public SaveHolderCalibrationActivity(ITomoActivityData activityData, ISaveHolderCalibrationTask saveHolderCalibrationTask,
            IOptimizedPositionCalibration optimizedPositionCalibration, Func<IMagnification> getMagnificationFunc)
        {
            _saveHolderCalibrationTask = saveHolderCalibrationTask;
            _tomoActivityData = activityData;
            _optimizedPositionCalibration = optimizedPositionCalibration;
            _getMagnificationFunc = getMagnificationFunc;
        }

        private IHolderCalibrationParameters HolderCalibrationParameters => _tomoActivityData.HolderCalibrationParameters;

        private ITiltSchemeParameters TiltSchemeParameters => _tomoActivityData.TiltSchemeParameters;

        public void Execute()
        {
            PrepareTask();
            _saveHolderCalibrationTask.Execute();
        }

        private void PrepareTask()
        {
            // The object is modified in place, so the activity data holds the same values that get
            // saved.
            var holderCalibration = HolderCalibrationParameters.HolderCalibrationData.HolderCalibration;

            holderCalibration.Magnification = _getMagnificationFunc.Invoke();
            holderCalibration.StagePositionAtStartAngle = HolderCalibrationParameters.ActualStagePositionAtStartAngleAfterAutoFocus;

            // Settings come from the tilt scheme and holder calibration parameters, and the holder
            // name is read from the instrument's selected specimen holder. The image file name is
            // the data file name plus .mrc, so calib gives calib.mrc. Dose-symmetric groups are
            // recorded only for dose-symmetric schemes and are 0 otherwise.
            holderCalibration.HolderCalibrationSettings = new HolderCalibrationSettings
            {
                AcquisitionSchemeType = TiltSchemeParameters.TiltSchemeType.ToAcquisitionSchemeType(),
                FileDirectory = _tomoActivityData.HolderCalibrationParameters.FileDirectory,
                DataFileName = HolderCalibrationParameters.FileName,
                StartAngleInRadians = TiltSchemeParameters.StartAngleInRadians,
                ImageFileName = $"{HolderCalibrationParameters.FileName}.mrc",
                TiltStep = HolderCalibrationParameters.TiltStep,
                HolderName = OmpFactory.Instrument.Column.Stage.SpecimenHolderLoading.SelectedSpecimenHolder.Name,
                DoseSymmetricGroups = TiltSchemeParameters.TiltSchemeType == TiltSchemeType.DoseSymmetric ? TiltSchemeParameters.DoseSymmetricGroups : 0,
            };
            
            // Loaded from the system configuration parameters file on every save.
            holderCalibration.OptimizedPosition = _optimizedPositionCalibration.GetOptimizedCalibrationFromSystemConfigurationParametersFile();

            // Timestamped with local time at the moment PrepareTask runs.
            holderCalibration.HolderCalibrationDescription = new HolderCalibrationDescription
            {
                ImagingType = HolderCalibrationParameters.ImagingType,
                Date = DateTime.Now
            };

            // The save task reads these three properties when it runs, which is why Execute calls
            // PrepareTask first.
            _saveHolderCalibrationTask.HolderCalibration = holderCalibration;
            _saveHolderCalibrationTask.FileName = HolderCalibrationParameters.FileName;
            _saveHolderCalibrationTask.FileDirectory = HolderCalibrationParameters.FileDirectory;
        }

        /// <summary>
        /// Reads the projection magnification index and value; the index is cast to int for the
        /// Magnification constructor.
        /// </summary>
        public static IMagnification GetTemMagnification()
        {
            return new Magnification((int)OmpFactory.Instrument.Column.Optics.Projection.MagnificationIndex,
                OmpFactory.Instrument.Column.Optics.Projection.Magnification);
        }

        /// <summary>
        /// The STEM counterpart, which reads the index and value from the illumination optics
        /// instead of the projection optics.
        /// </summary>
        public static IMagnification GetStemMagnification()
        {
            return new Magnification(OmpFactory.Instrument.Column.Optics.Illumination.StemMagnificationIndex,
                OmpFactory.Instrument.Column.Optics.Illumination.StemMagnification);
        }
    }
}
