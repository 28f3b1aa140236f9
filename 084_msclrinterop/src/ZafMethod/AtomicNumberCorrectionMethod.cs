namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// ZAF correction choice; the values are the codes ZafMethodFactory maps.
    /// </summary>
    public enum AtomicNumberCorrectionMethod
    {
        DuncumbReed = 0,
        LoveScott = 1,
        BrownPhiRhoZ = 2
    }
}
