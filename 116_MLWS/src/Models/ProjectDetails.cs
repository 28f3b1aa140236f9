namespace MLWS.Models
{
    /// <summary>
    /// Names a project, class or data item; a zero size asks for no resize.
    /// </summary>
    public class ProjectDetails
    {
        public string ProjectName { get; set; }
        public string ClassName { get; set; }
        public string DataName { get; set; }
        public int DesiredSizeX { get; set; }
        public int DesiredSizeY { get; set; }
    }
}
