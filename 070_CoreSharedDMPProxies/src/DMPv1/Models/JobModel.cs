/*
 * Request describing a job: the target entity, its kind, the job type and optional processor
 * names. EntityId, EntityType and Type are marked Required.Always, so Json.NET rejects a payload
 * that lacks any of them, while Processors may be absent. ToString renders one tab-indented line
 * per field for logging.
 */
using Core.Shared.Utilities.Extensions;
using Newtonsoft.Json;
using System;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class JobModel
    {
        #region Properties
        [JsonProperty(Required = Required.Always)]
        public int EntityId { get; set; }
        [JsonProperty(Required = Required.Always)]
        public EntityTypes EntityType { get; set; }
        [JsonProperty(Required = Required.Always)]
        public JobTypes Type { get; set; }
        public string[] Processors { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Each line starts with a tab and all but the last end with Environment.NewLine; enum
        /// fields print by name, for example EntityType Dataset prints "EntityType = Dataset", and
        /// processors are joined with ", ".
        /// </summary>
        public override string ToString()
        {
            return $"\tEntityId = {EntityId}{Environment.NewLine}" +
                   $"\tEntityType = {EntityType.ToString()}{Environment.NewLine}" +
                   $"\tType = {Type.ToString()}{Environment.NewLine}" +
                   $"\tProcessors = {Processors.ToDelimitedString(", ")}";
        }
        #endregion
    }
}
