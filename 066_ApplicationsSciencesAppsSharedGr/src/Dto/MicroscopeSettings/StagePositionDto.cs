namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    /// <summary>
    /// A stage position: X, Y, Z and the tilts A and B.
    /// </summary>
    public class StagePositionDto
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double A { get; set; }
        public double B { get; set; }
    }
}
