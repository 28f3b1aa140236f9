namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// ZAF correction choice; the values are the codes ZafMethodFactory maps.
    /// </summary>
    public enum FluorescenceCorrectionMethod
    {
        Reed = 0,
        ReedTpsOrArmstrongBuseckParticle = 1,
        ReedTpsOrModifiedNockoldsThinFilm = 2
    }
}
