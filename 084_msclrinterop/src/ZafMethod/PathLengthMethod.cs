namespace QemScan.Measurement.XraySpectrumAnalysis.ZafMethod
{
    /// <summary>
    /// ZAF correction choice; the values are the codes ZafMethodFactory maps.
    /// </summary>
    public enum PathLengthMethod
    {
        ThinFilmModel = 0,
        ParticleRectangularPrismModel = 1,
        ParticleTetrahedronPrismModel = 2,
        TriangularPrismModel = 3,
        SquarePyramidModel = 4,
        RectangularPrismModel = 5
    }
}
