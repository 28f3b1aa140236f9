/*
 * Bundles what metadata producers need: a cache, the source image, a calibration service and an
 * imaging context, with shortcuts into the image's data.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Metadata;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Metadata;

[ExcludeFromCodeCoverage]
public class MetadataInput
{
    public IMetadataCache MetadataCache { get; set; }
    public MicroscopeImage Image { get; set; }
    /// <summary>
    /// Read through Image on every access, so it throws if Image is null.
    /// </summary>
    public MicroscopeData MicroscopeData => Image.MicroscopeData; // Convenient to have this accessible
    /// <summary>
    /// The cast requires the stored camera input to be a Dictionary&lt;string, object&gt;; any
    /// other type throws on access.
    /// </summary>
    public IDictionary<string, object> CameraSpecificInput => ( Dictionary<string, object> ) Image.MicroscopeData.Acquisition.Camera.CameraSpecificInput;
    public IDictionary<string, object> CustomData => ( Dictionary<string, object> ) Image.CustomData;
    public ICalibrationService CalibrationService { get; set; }
    public MicroscopeImagingContext MicroscopeImagingContext { get; set; }
}
