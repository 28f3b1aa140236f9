namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// ZAF correction choice; the values are the codes ZafMethodFactory maps.
    /// </summary>
    public enum BackscatterCoefficientMethod
    {
        Heinrich = 0,
        LoveScott = 1
    }
}
