/*
 * Dataset entity: the base entity fields plus grid and sample links, status and an archived flag.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class DatasetModel : EntityBaseModel
    {
        public string GridId { get; set; }
        public string SampleId { get; set; }
        public Status Status { get; set; }
        public bool Archived { get; set; }
    }
}
