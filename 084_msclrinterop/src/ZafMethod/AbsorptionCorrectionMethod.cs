namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// ZAF correction choice; the values are the codes ZafMethodFactory maps.
    /// </summary>
    public enum AbsorptionCorrectionMethod
    {
        PackwoodBrown_1982_XRS = 0,
        Bastin_1984_XRS = 1,
        Armstrong_PB_1981_MAS = 2
    }
}
