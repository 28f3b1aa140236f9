/*
 * Checks whether a holder calibration XML file matching the current tilt scheme settings already
 * exists, and clears the image stacks of that calibration name. OnExecute looks for
 * <HolderCalibrationFileName>.xml in HolderCalibrationFileDirectory. If the file exists and its
 * stored scheme type, start angle and dose-symmetric group count all match the current properties,
 * it shows an overwrite notice and pauses. Resume copies that file to a _BackUp sibling. OnExecute
 * then deletes the _HolderCalibration.mrc and _TrackingUp.mrc files. All paths and comparisons are
 * built from the public properties, so these must be set before execution.
 */
using System;
using System.IO;

using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Datamodel.HolderCalibration;

using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom task for the Check For Holder Calibration.
    /// </summary>
    public class CheckForHolderCalibrationFileTask : ControllableCompositeTask, ICheckForHolderCalibrationFileTask
    {
        /// <summary>
        /// Used for all file system work here: combining paths, existence checks, copying and
        /// deleting.
        /// </summary>
        private readonly IDirectoryHelper _directoryHelper;
        /// <summary>
        /// Loads the existing calibration file so that its stored settings can be compared with the
        /// current ones.
        /// </summary>
        private readonly IDataContractToXml<IHolderCalibration> _tomography5XmlReader;

        /// <summary>
        /// Full path of the found XML file. It is set only when the file exists and is read by the
        /// comparison and by Resume.
        /// </summary>
        private string _fullFileName;

        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(CheckForHolderCalibrationFileTask));

        public CheckForHolderCalibrationFileTask(IDirectoryHelper directoryHelper, IDataContractToXml<IHolderCalibration> tomography5XmlReader)
        {
            _directoryHelper = directoryHelper;
            _tomography5XmlReader = tomography5XmlReader;
        }

        public string HolderCalibrationFileName { get; set; }

        public string HolderCalibrationFileDirectory { get; set; }

        public TiltSchemeType CurrentTiltSchemeType { get; set; }

        public double CurrentStartAngleInRadians { get; set; }

        public int CurrentDoseSymmetricGroups { get; set; }

        protected override void OnExecute()
        {
            // The overwrite check and its possible pause are ordered before any file is deleted.
            CheckAndNotifyIfFileExists();
            CheckExecutionStatus();
            DeletePreviousFiles();
            CheckExecutionStatus();
        }

        private void CheckAndNotifyIfFileExists()
        {
            // Short-circuit: the file is loaded only when it exists. A file with different
            // settings gets no notice and is not paused on.
            if (CheckIfFileExistsAndSetFullFileName() && IsHolderCalibrationFileTypeSameAsCurrentType())
            {
                string fileExistsMessage = string.Format(Resources.HolderCalibrationFileAlreadyExistsMessage, HolderCalibrationFileName);
                ShowNotification(fileExistsMessage + " " + Resources.HolderCalibrationFileOverwriteMessage);
                // Pauses after the notice; the backup copy is made in Resume.
                Pause();
            }
        }

        /// <summary>
        /// Resumes the base task, then copies the matched file to &lt;name&gt;_BackUp.xml in the
        /// same directory, replacing any earlier backup because the overwrite flag is true. For
        /// example, HC1.xml is copied to HC1_BackUp.xml. Any exception from building the path or
        /// copying is logged and swallowed, so a failed backup does not stop the resume.
        /// </summary>
        public override void Resume()
        {
            base.Resume();
            try
            {
                var backUpFileNameFullPath = _directoryHelper.CombinePath(
                    HolderCalibrationFileDirectory,
                    Path.GetFileNameWithoutExtension(_fullFileName) + "_BackUp" + Path.GetExtension(_fullFileName));
                _directoryHelper.CopyFile(_fullFileName, backUpFileNameFullPath, true);
            }
            catch (Exception ex)
            {
                _log.Developer1.Error("Could not create Holder Calibration Backup file: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds &lt;directory&gt;/&lt;name&gt;.xml and returns whether it exists. Only on success
        /// is the path stored in _fullFileName; on a miss the field keeps its previous value.
        /// </summary>
        private bool CheckIfFileExistsAndSetFullFileName()
        {
            var result = false;
            var fileFullPath = _directoryHelper.CombinePath(HolderCalibrationFileDirectory, HolderCalibrationFileName + ".xml");

            if (_directoryHelper.FileExists(fileFullPath))
            {
                _fullFileName = fileFullPath;
                result = true;
            }

            return result;
        }

        private bool IsHolderCalibrationFileTypeSameAsCurrentType()
        {
            var existingHolderCalibration = _tomography5XmlReader.Load(_fullFileName);

            // All three settings must match, and the first mismatch ends the comparison.
            return IsTiltSchemeTypeSameAsCurrentType(existingHolderCalibration.HolderCalibrationSettings) &&
                   IsTiltSchemeStartAngleSameAsCurrent(existingHolderCalibration.HolderCalibrationSettings) &&
                   IsTiltSchemeDoseSymmetricGroupsSameAsCurrent(existingHolderCalibration.HolderCalibrationSettings);
        }

        private bool IsTiltSchemeTypeSameAsCurrentType(IHolderCalibrationSettings holderCalibrationSettings)
        {
            var existingTiltSchemeType = holderCalibrationSettings.AcquisitionSchemeType;

            // Compares the numeric values of two different enum types, so their members must share
            // the same underlying numbers.
            return (int)CurrentTiltSchemeType == (int)existingTiltSchemeType;
        }

        private bool IsTiltSchemeStartAngleSameAsCurrent(IHolderCalibrationSettings holderCalibrationSettings)
        {
            return CurrentStartAngleInRadians.IsEqualToAngle(holderCalibrationSettings.StartAngleInRadians, 0.0001745329); // 0.01 degrees
        }

        private bool IsTiltSchemeDoseSymmetricGroupsSameAsCurrent(IHolderCalibrationSettings holderCalibrationSettings)
        {
            // The group count matters only for dose-symmetric schemes. Any other scheme passes
            // here whatever the stored count is.
            if (CurrentTiltSchemeType != TiltSchemeType.DoseSymmetric)
            {
                return true;
            }

            // A stored count of 0 is treated as 2 groups: a stored 0 matches a current value of 2
            // but not 3.
            if (holderCalibrationSettings.DoseSymmetricGroups == 0)
            {
                return CurrentDoseSymmetricGroups == 2;
            }

            return CurrentDoseSymmetricGroups == holderCalibrationSettings.DoseSymmetricGroups;
        }

        /// <summary>
        /// Runs on every execution, whether or not a matching file was found.
        /// </summary>
        private void DeletePreviousFiles()
        {
            DeleteHolderCalibrationMrcFile();
            DeleteTrackingUpMrcFile();
        }

        private void DeleteHolderCalibrationMrcFile()
        {
            var stackFilename = _directoryHelper.CombinePath(
                HolderCalibrationFileDirectory, HolderCalibrationFileName + "_HolderCalibration.mrc");

            _directoryHelper.DeleteFileIfExists(stackFilename);
        }

        private void DeleteTrackingUpMrcFile()
        {
            var trackingUpFilename = _directoryHelper.CombinePath(
                HolderCalibrationFileDirectory, HolderCalibrationFileName + "_TrackingUp.mrc");

            _directoryHelper.DeleteFileIfExists(trackingUpFilename);
        }
    }
}
