/*
 * Converts a holder calibration file from the older format, kept at a fixed default path, into the
 * newer format in the destination directory. OnExecute picks the old file's path and the imaging
 * type from the instrument's TEM or other mode. It reads the file, derives a new name from the
 * calibration's tilt scheme, start angle and tilt step, and saves in all formats unless an XML
 * file with that name already exists. A missing old file, a failed read or an existing target each
 * end the run without error.
 */
using System;

using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Datamodel.HolderCalibration;

using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Datamodel.HolderCalibration.Reader;
using Rendario.Applications.Common.Omp.Interface;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.Utilities;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom task for the Convert Old Tomo 4 Holder Calibration.
    /// </summary>
    public class ConvertOldTomoHolderCalibrationFileTask : ControllableCompositeTask, IConvertOldTomoHolderCalibrationFileTask
    {
        private readonly IHolderCalibrationReader _tomo4HolderCalibrationReader;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IHolderCalibrationSerializer _tomo5Serializer;
        private readonly IInstrumentSettings _instrumentSettings;
        private readonly IHolderCalibrationNameHelper _holderCalibrationNameHelper;

        private readonly string _destinationDirectory;

        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(ConvertOldTomoHolderCalibrationFileTask));

        public ConvertOldTomoHolderCalibrationFileTask(
            IDirectoryHelper directoryHelper,
            IHolderCalibrationReader tomo4FileReader,
            IHolderCalibrationSerializer tomo5FileSerializer,
            IInstrumentSettings instrumentSettings,
            IHolderCalibrationNameHelper holderCalibrationNameHelper,
            string tomo5DestinationDirectory)
        {
            // Every dependency is required: a null one throws ArgumentNullException, and a null or
            // empty destination directory throws ArgumentException.
            _directoryHelper = directoryHelper ?? throw new ArgumentNullException(nameof(directoryHelper)); ;
            _tomo4HolderCalibrationReader = tomo4FileReader ?? throw new ArgumentNullException(nameof(tomo4FileReader));
            _tomo5Serializer = tomo5FileSerializer ?? throw new ArgumentNullException(nameof(tomo5FileSerializer)); ;
            _instrumentSettings = instrumentSettings ?? throw new ArgumentNullException(nameof(instrumentSettings));
            _holderCalibrationNameHelper = holderCalibrationNameHelper ?? throw new ArgumentNullException(nameof(holderCalibrationNameHelper)); ;

            if (string.IsNullOrEmpty(tomo5DestinationDirectory))
            {
                throw new ArgumentException($"Destination Directory should not be null or empty.", nameof(tomo5DestinationDirectory));
            }
            _destinationDirectory = tomo5DestinationDirectory;
        }

        protected override void OnExecute()
        {
            if (Tomo4HolderCalibrationFileExists())
            {
                ConvertTomo4FileToTomo5Format();
            }
        }

        private void ConvertTomo4FileToTomo5Format()
        {
            // TEM mode reads as Imaging and any other mode as Diffraction. The mode is queried
            // here separately from the path choice.
            var imagingType = _instrumentSettings.IsInstrumentInTemMode()? ImagingType.Imaging : ImagingType.Diffraction;
            var tomo4CalibrationFileData = _tomo4HolderCalibrationReader.GetHolderCalibrationFromFile(Tomo4HolderCalibrationFilePath(), imagingType);
            // Covers both a null result and a result without a calibration. The run ends with a
            // warning and nothing is written.
            if (tomo4CalibrationFileData?.HolderCalibration == null)
            {
                _log.Developer1.Warning(nameof(ConvertTomo4FileToTomo5Format), "Tomo4 holder calibration file read failed.");
                return;
            }

            var newFileName = ComposeNewHolderCalibrationFileName(tomo4CalibrationFileData.HolderCalibration);
            var tomo5FullFilePath = _directoryHelper.CombinePath(_destinationDirectory, newFileName + ".xml");
            // An existing target is not overwritten. Only the .xml path is checked, although
            // saving writes all formats.
            if (!Tomo5HolderCalibrationFileExists(tomo5FullFilePath))
            {
                ConvertToTomo5File(tomo4CalibrationFileData, tomo5FullFilePath);
            }
        }

        private void ConvertToTomo5File(IHolderCalibrationData tomo4CalibrationData, string destinationFileFullPath)
        {
            // Strips the .xml added above so the serializer gets the bare name; for example,
            // <name>.xml becomes <name>.
            var tomo5FileName = System.IO.Path.GetFileNameWithoutExtension(destinationFileFullPath);
            _tomo5Serializer.SaveInAllFormats(tomo4CalibrationData.HolderCalibration, _destinationDirectory, tomo5FileName);
        }

        private string ComposeNewHolderCalibrationFileName(IHolderCalibration calibrationData)
        {
            var tiltscheme = AcquisitionSchemeTypeConverter.ToTiltSchemeType(calibrationData.HolderCalibrationSettings.AcquisitionSchemeType);
            var tiltStep = calibrationData.HolderCalibrationSettings.TiltStep;
            // The start angle is stored in radians and passed in degrees.
            var startAngle = calibrationData.HolderCalibrationSettings.StartAngleInRadians.ToDegrees();

            // The fourth argument is fixed at 2 and the fifth is null for every converted file.
            return _holderCalibrationNameHelper.GetHolderCalibrationFileName(tiltscheme, startAngle, tiltStep, 2, null);
        }

        private bool Tomo5HolderCalibrationFileExists(string tomo5FullFilePath)
        {
            return _directoryHelper.FileExists(tomo5FullFilePath);
        }

        private bool Tomo4HolderCalibrationFileExists()
        {
            return _directoryHelper.FileExists(Tomo4HolderCalibrationFilePath());
        }

        private string Tomo4HolderCalibrationFilePath()
        {
            // Fixed default paths: TEM mode uses the TEM file name and every other mode the STEM
            // one.
            return _instrumentSettings.IsInstrumentInTemMode()
                ? DataObjectDefaultValues.TiltSeriesParameters.Tomo4CalibrationFullFileNameTem
                : DataObjectDefaultValues.TiltSeriesParameters.Tomo4CalibrationFullFileNameStem;
        }
    }
}
