namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    /// <summary>
    /// The six values of a 2D affine matrix.
    /// </summary>
    public class MatrixDto
    {
        public double M11 { get; set; }
        public double M12 { get; set; }
        public double M21 { get; set; }
        public double M22 { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
    }
}
