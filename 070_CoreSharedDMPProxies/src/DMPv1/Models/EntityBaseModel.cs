using System;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    /// <summary>
    /// The base class for all entities, which all have the following properties in common.
    /// </summary>
    public class EntityBaseModel
    {
        #region <DMPProject Proxies>
        /// <summary>
        /// Id of the owning entity; parent queries filter on it.
        /// </summary>
        public string ParentId { get; set; }
        /// <summary>
        /// The identifier of the entity. 
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// The offline create fills this with a new GUID string.
        /// </summary>
        public string ElementId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatorName { get; set; }
        public DateTime UpdateDate { get; set; }
        public string Thumbnail { get; set; }
        public string TypeName { get; set; }
        #endregion
    }
}
