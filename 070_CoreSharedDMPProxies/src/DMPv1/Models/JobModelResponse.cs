/*
 * Job status as returned by the service. Creation date, entity id and kind, job id, status and
 * type are Required.Always, so Json.NET fails deserialization when any is missing, while
 * UpdateDate and EndDate are nullable because a job may not have been updated or ended yet.
 * ToString produces a tab-indented, line-per-field dump for logs, and formats dates with the
 * invariant culture so the output does not depend on machine locale.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class JobModelResponse
    {
        #region Properties
        [JsonProperty(Required = Required.Always)]
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Null until the job has been updated; the same holds for EndDate until the job ends.
        /// </summary>
        public DateTime? UpdateDate { get; set; }
        public DateTime? EndDate { get; set; }
        [JsonProperty(Required = Required.Always)]
        public int EntityId { get; set; }
        [JsonProperty(Required = Required.Always)]
        public EntityTypes EntityType { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string Id { get; set; }
        [JsonProperty(Required = Required.Always)]
        public JobStatus Status { get; set; }
        [JsonProperty(Required = Required.Always)]
        public JobTypes Type { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// GetValueOrDefault turns a missing UpdateDate or EndDate into DateTime.MinValue, so an
        /// unfinished job prints "EndDate = 01/01/0001 00:00:00" rather than an empty value; a null
        /// Id prints as an empty string.
        /// </summary>
        public override string ToString()
        {
            return $"\tCreationDate = {CreationDate.ToString(CultureInfo.InvariantCulture)}{Environment.NewLine}" +
                   $"\tUpdateDate = {UpdateDate.GetValueOrDefault().ToString(CultureInfo.InvariantCulture)}{Environment.NewLine}" +
                   $"\tEndDate = {EndDate.GetValueOrDefault().ToString(CultureInfo.InvariantCulture)}{Environment.NewLine}" +
                   $"\tEntityId = {EntityId}{Environment.NewLine}" +
                   $"\tEntityType = {EntityType.ToString()}{Environment.NewLine}" +
                   $"\tId = {Id ?? string.Empty}{Environment.NewLine}" +
                   $"\tStatus = {Status.ToString()}{Environment.NewLine}" +
                   $"\tType = {Type.ToString()}";
        }
        #endregion
    }
}
