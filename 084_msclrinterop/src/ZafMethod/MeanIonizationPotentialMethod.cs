namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// ZAF correction choice; the values are the codes ZafMethodFactory maps.
    /// </summary>
    public enum MeanIonizationPotentialMethod
    {
        BergerSeltzer = 0,
        DuncumbDaCasa = 1
    }
}
