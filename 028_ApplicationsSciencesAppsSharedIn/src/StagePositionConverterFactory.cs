/*
 * Creates a stage position converter for one microscope image, paired with the basic calibration
 * that was read once from the calibration service when the factory was built. Null checks on the
 * service and on each image make a bad argument fail here with ArgumentNullException rather than
 * inside the converter.
 */
using System;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <inheritdoc />
public class StagePositionConverterFactory : IStagePositionConverterFactory
{
    private readonly IBasicCalibration basicCalibration;

    /// <summary>
    ///     <inheritdoc cref="StagePositionConverterFactory" />
    /// </summary>
    /// <param name="calibrationService"> <see cref="ICalibrationService"/> </param>
    public StagePositionConverterFactory(ICalibrationService calibrationService)
    {
        if (calibrationService == null)
            throw new ArgumentNullException(nameof(calibrationService));

        basicCalibration = calibrationService.BasicCalibration;
    }

    /// <inheritdoc />
    public IStagePositionConverter Create(MicroscopeImage image)
    {
        if (image == null)
            throw new ArgumentNullException(nameof(image));

        return new StagePositionConverter(image, basicCalibration);
    }
}
