namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    /// <summary>
    /// A node (grid square) of a slot's atlas: its centre, size and rotation in the atlas image,
    /// and its category.
    /// </summary>
    public class NodeDto
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public int Category { get; set; }
    }
}
