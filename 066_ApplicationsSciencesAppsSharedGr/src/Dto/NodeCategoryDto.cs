/*
 * Per-category node count, selection flag and category id.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    public class NodeCategoryDto
    {
        public int NrOfNodes { get; set; }
        public bool IsSelected { get; set; }
        public int CategoryId { get; set; }
    }
}
