namespace Applications.SciencesAppsShared.GeneralTem.Common.Types
{
    /// <summary>
    /// The images that the image shift calibration is prepared with: low and high magnification in the LM and SA ranges,
    /// low, medium and high in the Mi/Mh range. Callers spell the low LM image two ways: both share one value.
    /// </summary>
    public enum PrepareImageShiftCalibrationImageType
    {
        LowLM,
        HighLm,
        LowSa,
        HighSa,
        LowMAG,
        MediumMAG,
        HighMAG,
        LowLm = LowLM
    }
}
