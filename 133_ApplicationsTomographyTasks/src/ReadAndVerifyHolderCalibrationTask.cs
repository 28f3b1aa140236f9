/*
 * Loads a holder calibration from an XML file picked from the holder calibration parameters, and
 * checks that it fits the current tilt scheme before publishing it. OnExecute drives the steps:
 * resolve the file path, deserialize, drop empty deviation branches, then run a validity check
 * that throws InvalidHolderCalibrationException on a mismatch. For dose-symmetric schemes a range
 * check follows, and it only posts a notification. TiltSchemeParameters and
 * HolderCalibrationParameters must be set before execution, and HolderCalibrationData is assigned
 * only when the validity check passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Datamodel.HolderCalibration;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using ILogMessage = Rendario.Applications.Common.Logging.ILogMessage;
using LogMessage = Rendario.Applications.Common.Logging.LogMessage;

namespace Applications.Tomography.Tasks
{
    using Applications.SciencesAppsShared.Types.Extensions;
    using Applications.SciencesAppsShared.Types.Helpers;

    public class ReadAndVerifyHolderCalibrationTask : ControllableCompositeTask, IReadAndVerifyHolderCalibrationTask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(ReadAndVerifyHolderCalibrationTask));

        /// <summary>
        /// Zero degrees in radians, the reference that GetTiltSchemeDirection compares start angles
        /// against.
        /// </summary>
        private readonly double _zeroDegreeAngleInRad = DoubleAngleExtensions.ToRadians(0);

        private readonly IDataContractToXml<IHolderCalibration> _dataContractToXml;
        /// <summary>
        /// Fixed at construction; a calibration whose stored optimized position is not nearly equal
        /// to this value is rejected.
        /// </summary>
        private readonly double _currentOptimizedPosition;
        private readonly IStatusUpdateService _statusService;
        private readonly IDirectoryHelper _fileSystemHelper;
        private readonly IHolderCalibrationNameHelper _holderCalibrationNameHelper;

        public ReadAndVerifyHolderCalibrationTask(IDataContractToXml<IHolderCalibration> dataContractToXml,
            IStatusUpdateService statusUpdateService, IDirectoryHelper directoryHelper, IHolderCalibrationNameHelper holderCalibrationNameHelper, double currentOptimizedPosition)
        {
            _dataContractToXml = dataContractToXml;
            _currentOptimizedPosition = currentOptimizedPosition;
            _holderCalibrationNameHelper = holderCalibrationNameHelper;
            _statusService = statusUpdateService;
            _fileSystemHelper = directoryHelper;
        }

        public IHolderPredictions HolderPrediction { get; set; }

        public ITiltSchemeParameters TiltSchemeParameters { get; set; }

        /// <summary>
        /// Assigned only at the end of OnExecute, so a failed check leaves any earlier value in
        /// place.
        /// </summary>
        public IHolderCalibrationData HolderCalibrationData { get; private set; }

        public IHolderCalibrationParameters HolderCalibrationParameters { get; set; }

        protected override void OnExecute()
        {
            // Throws before any check if no matching file exists; see GetFullFilePath.
            IHolderCalibrationData holderCalibrationData = LoadHolderCalibrationDataFromFile();
            CheckExecutionStatus();

            // Validity is checked before range, so a mismatched calibration throws before any
            // range notification can be posted.
            CheckHolderCalibrationValidity(holderCalibrationData?.HolderCalibration, TiltSchemeParameters.TiltSchemeType);
            CheckHolderCalibrationRange(holderCalibrationData?.HolderCalibration, TiltSchemeParameters);
            CheckExecutionStatus();

            // Assigned last, so the property only ever holds data that passed the validity check.
            HolderCalibrationData = holderCalibrationData;
        }

        private IHolderCalibrationData LoadHolderCalibrationDataFromFile()
        {        
           // Resolved first so that a missing file fails before the deserializer is called.
           string filePath = 
                GetFullFilePath();

            IHolderCalibrationData holderCalibrationData = new HolderCalibrationData
            {
                HolderCalibration = _dataContractToXml.Load(filePath)
            };

            // The cleaned collection replaces the loaded one, so the later checks and the
            // published data both see no empty branches.
            holderCalibrationData.HolderCalibration.ListOfTiltAngleDeviation =
                RemoveEmptyBranchFromTiltAngleDeviationDictionary(holderCalibrationData.HolderCalibration.ListOfTiltAngleDeviation);

            // Status and log are emitted only after a successful load, and they name the path
            // actually chosen, which may be the variant without holder type.
            _statusService.ReportStatus(Resources.HolderCalibrationFileLoadingMessage);
            _log.Developer1.Information($"Using holder calibration file {filePath}");

            return holderCalibrationData;
        }

        private string GetFullFilePath()
        {
            // The .xml extension is appended here, so FileName is expected without it; for example
            // directory D and name Cal give D combined with Cal.xml.
            string fullFilePath =
                _fileSystemHelper.CombinePath(HolderCalibrationParameters.FileDirectory, HolderCalibrationParameters.FileName + ".xml");

            // Computed up front but used only when the exact name is missing.
            string fullFilePathWithoutHolderType =
                _holderCalibrationNameHelper.GetNameWithoutHolderType(fullFilePath);

            // The exact name wins when both files exist.
            if (_fileSystemHelper.FileExists(fullFilePath))
            {
                return fullFilePath;
            }

            if (_fileSystemHelper.FileExists(fullFilePathWithoutHolderType))
            {
                return fullFilePathWithoutHolderType;
            }

            // Neither candidate exists, so verification cannot go on.
            throw new InvalidHolderCalibrationException(GetFileNotExistMessage());
        }

        private string GetFileNotExistMessage()
        {
            // Dose-symmetric messages add the tilt step in degrees after the start angle; other
            // schemes report only the start angle.
            if (TiltSchemeParameters.TiltSchemeType == TiltSchemeType.DoseSymmetric)
            {
                return $"{Resources.HolderCalibrationFileDoesNotExist} for the combination {TiltSchemeParameters.TiltSchemeType}, " +
                       $"{TiltSchemeParameters.StartAngleInRadians.ToDegrees()} and {TiltSchemeParameters.TiltStepInRadians.ToDegrees()}";
            }

            return $"{Resources.HolderCalibrationFileDoesNotExist} for the combination {TiltSchemeParameters.TiltSchemeType} " +
                   $"and {TiltSchemeParameters.StartAngleInRadians.ToDegrees()}";
        }

        private void CheckHolderCalibrationValidity(IHolderCalibration holderCalibration, TiltSchemeType schemeType)
        {
            // The general checks form an else-if chain, so only the first failing one sets a
            // message, and a non-blank message at the end throws.
            string errorMessage = string.Empty;

            // A description whose owner equals this marker string is treated the same as a missing
            // file.
            if (holderCalibration.HolderCalibrationDescription.Owner == "FileNotFound")
            {
                errorMessage = Resources.HolderCalibrationFileDoesNotExist;
            }
            else if (holderCalibration.HolderCalibrationSettings.AcquisitionSchemeType !=
                     AcquisitionSchemeTypeConverter.ToAcquisitionSchemeType(schemeType))
            {
                // Shows the requested scheme and the acquisition scheme stored in the calibration,
                // after the converted scheme type did not match it.
                errorMessage = string.Format(Resources.InvalidHolderCalibrationForTiltScheme, schemeType, holderCalibration.HolderCalibrationSettings.AcquisitionSchemeType);
            }
            else if (IsCurrentOptimizedPositionDifferent(holderCalibration))
            {
                // The stored position is rounded to two significant digits for display only; the
                // comparison itself used NearlyEqual on the unrounded value.
                errorMessage = string.Format(Resources.OptimizedPositionMismatchError, _currentOptimizedPosition, holderCalibration.OptimizedPosition.RoundToSignificantDigits(2));
            }
            else
            {
                // Scheme-specific checks run only when the file marker, the scheme type and the
                // optimized position all passed.
                switch (schemeType)
                {
                    case TiltSchemeType.Bidirectional:
                        // Bidirectional reports the direction error only when both start angle and
                        // direction differ; a calibration matching either one passes.
                        if (!IsStartAngleSame(holderCalibration) && !IsTiltSchemeDirectionSame(holderCalibration))
                        {
                            errorMessage = Resources.InvalidHolderCalibrationForTiltDirection;
                        }
                        break;
                    case TiltSchemeType.DoseSymmetric:
                        // Dose-symmetric checks the group count, then jumps to the
                        // unidirectional-with-parking checks; a start-angle or direction failure
                        // there replaces the group message.
                        if (!IsDoseSymmetricGroupsSame(holderCalibration))
                        {
                            errorMessage = Resources.InvalidHolderCalibrationForDoseSymmetricGroups;
                        }
                        goto case TiltSchemeType.UnidirectionalWithParking;
                    case TiltSchemeType.UnidirectionalWithParking:
                        // Start angle is checked before direction, so a calibration failing both
                        // reports the start-angle message.
                        if (!IsStartAngleSame(holderCalibration))
                        {
                            errorMessage = Resources.InvalidHolderCalibrationForStartAngle;
                        }
                        else if (!IsTiltSchemeDirectionSame(holderCalibration))
                        {
                            errorMessage = Resources.InvalidHolderCalibrationForTiltDirection;
                        }
                        break;
                    default:
                        // Any other scheme type is rejected outright.
                        errorMessage = Resources.InvalidHolderCalibration;
                        break;
                }
            }

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                throw new InvalidHolderCalibrationException(errorMessage);
            }
        }
        
        private void CheckHolderCalibrationRange(
            IHolderCalibration holderCalibration, ITiltSchemeParameters tiltSchemeParameters)
        {
            // Range coverage is checked only for dose-symmetric schemes; all others return at
            // once.
            if (tiltSchemeParameters.TiltSchemeType != TiltSchemeType.DoseSymmetric)
            {
                return;
            }

            // Calibrated angles from every branch, converted from radians to degrees, deduplicated
            // and sorted ascending, so the first and last entries are the lowest and highest
            // calibrated angles.
            double[] holderCalibrationAngles =
                holderCalibration.ListOfTiltAngleDeviation.SelectMany(x => x.Value).Select(x => x.TiltAngleInRadians.ToDegrees())
                    .Distinct().OrderBy(x => x).ToArray();

            // Scheme angles from every group are used as stored, with no unit conversion, then
            // deduplicated and sorted ascending.
            double[] tiltSchemeAngles =
                tiltSchemeParameters.TiltSchemeAngles.SelectMany(x => x.Value).Distinct().OrderBy(x => x).ToArray();

            bool isEmptyTilSchemeAngles = tiltSchemeAngles.Length == 0;
            bool isEmptyHolderCalibrationScheme = holderCalibrationAngles.Length == 0;

            // On an empty array FirstOrDefault and LastOrDefault give 0, so these differences are
            // computed even for empty lists; the checks below decide whether they matter.
            double differenceWithHolderFirstAngle = tiltSchemeAngles.FirstOrDefault()
                .CalculateAngleDifference(holderCalibrationAngles.FirstOrDefault());

            double differenceWithHolderLastAngle = tiltSchemeAngles.LastOrDefault()
                .CalculateAngleDifference(holderCalibrationAngles.LastOrDefault());

            // With no scheme angles there is nothing to cover, so no notification is posted.
            if (isEmptyTilSchemeAngles)
            {
               return;
            }

            // This is a notification, not an exception: the calibration is still accepted when it
            // has no angles, or when the difference at the lowest angle is negative or at the
            // highest is positive.
            if (isEmptyHolderCalibrationScheme ||
                (differenceWithHolderFirstAngle < 0 || 0 < differenceWithHolderLastAngle))
            {
                _statusService.ReportNotification(
                    "Using predictions, but some angles were not calibrated. For not measured angle will be used value of closest measured angle. For precise result, create holder calibration with all acquired angles.");
            }
        }

        private bool IsCurrentOptimizedPositionDifferent(IHolderCalibration holderCalibration)
        {
            // The tolerance comes from NearlyEqual; the result is negated so that true means the
            // positions differ.
            return !holderCalibration.OptimizedPosition.NearlyEqual(_currentOptimizedPosition);
        }

        private bool IsStartAngleSame(IHolderCalibration holderCalibration)
        {
            // 0.001 * 10 degrees is 0.01 degrees, about 0.000175 radians.
            const double tolerance = 0.001 * 10 * Math.PI / 180;
            double tiltSchemeStartAngle = TiltSchemeParameters.StartAngleInRadians;
            double holderCalibrationStartAngle = holderCalibration.HolderCalibrationSettings.StartAngleInRadians;
            return holderCalibrationStartAngle.IsEqualToAngle(tiltSchemeStartAngle, tolerance);
        }

        private bool IsDoseSymmetricGroupsSame(IHolderCalibration holderCalibration)
        {
            // A calibration with 0 groups counts as matching a scheme with 2 groups; otherwise the
            // counts must be equal, so 0 against 3 fails and 3 against 3 passes.
            return (holderCalibration.HolderCalibrationSettings.DoseSymmetricGroups == 0 && TiltSchemeParameters.DoseSymmetricGroups == 2) ||
                (holderCalibration.HolderCalibrationSettings.DoseSymmetricGroups == TiltSchemeParameters.DoseSymmetricGroups);
        }

        private bool IsTiltSchemeDirectionSame(IHolderCalibration holderCalibration)
        {
            // Only the side of zero matters: both start angles are classified by
            // GetTiltSchemeDirection and the two classes are compared.
            double tiltSchemeStartAngle = TiltSchemeParameters.StartAngleInRadians;
            double holderCalibrationStartAngle = holderCalibration.HolderCalibrationSettings.StartAngleInRadians;

            TiltSchemeDirection schemeTiltDirection = GetTiltSchemeDirection(tiltSchemeStartAngle);
            TiltSchemeDirection holderCalibrationTiltDirection = GetTiltSchemeDirection(holderCalibrationStartAngle);

            return schemeTiltDirection == holderCalibrationTiltDirection;
        }

        private TiltSchemeDirection GetTiltSchemeDirection(double startAngleInRad)
        {
            const double tolerance = 0.001 * 10 * Math.PI / 180;
            // A start angle above 0 degrees by more than the 0.01 degree tolerance means tilting
            // toward negative; anything else counts as toward positive, so +60 gives ToNegative
            // and -60 gives ToPositive.
            return startAngleInRad.IsAngleGreaterThan(_zeroDegreeAngleInRad, tolerance) ? TiltSchemeDirection.ToNegative : TiltSchemeDirection.ToPositive;
        }

        /// <summary>
        /// Removes the empty branch from tilt angle deviation dictionary.
        /// This method has been added because the tomography check file does not take into account some empty values 
        /// and it does not allow to verify the holder calibration respect that the scan will be properly doing 
        /// </summary>
        /// <param name="listOfTiltAngleDeviationDictionary">List of tilt angle deviation dictionary.</param>
        /// <returns></returns>
        private ListOfTiltAngleDeviationDictionary RemoveEmptyBranchFromTiltAngleDeviationDictionary(
            ListOfTiltAngleDeviationDictionary listOfTiltAngleDeviationDictionary)
        {
            // Keys are gathered first and removed in a second loop, so the collection is not
            // changed while it is being enumerated.
            List<int> keysToRemove = new List<int>();
            foreach (var tiltAngleDeviationPerBranch in listOfTiltAngleDeviationDictionary)
            {
                if (tiltAngleDeviationPerBranch.Value.Count == 0)
                {
                    keysToRemove.Add(tiltAngleDeviationPerBranch.Key);
                }
            }
            foreach (var keyToRemove in keysToRemove)
            {
                listOfTiltAngleDeviationDictionary.Remove(keyToRemove);
            }
            // The same instance is returned after being changed in place.
            return listOfTiltAngleDeviationDictionary;
        }
    }
}
