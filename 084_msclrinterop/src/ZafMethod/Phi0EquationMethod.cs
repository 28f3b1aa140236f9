namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// ZAF correction choice; the values are the codes ZafMethodFactory maps.
    /// </summary>
    public enum Phi0EquationMethod
    {
        Reuter = 0,
        LoveScott = 1
    }
}
