/*
 * Describes an alignment request as a data contract, so only the DataMember properties serialize,
 * each under its fixed name, and gives a multi-line text summary.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolReadiness.Shared.Interfaces;

namespace ToolReadiness.Shared.Models
{
    [DataContract]
    public class Alignment : IId
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "ReferenceId")]
        public int ReferenceId { get; set; }

        /// <summary>
        /// Required is enforced by data-annotation validation, not by serialization or by the
        /// setter.
        /// </summary>
        [Required]
        [DataMember(Name = "ApplicationName")]
        public string ApplicationName { get; set; }

        [Required]
        [DataMember(Name = "InputParameters")]
        public InputParameters InputParameters { get; set; }

        [DataMember(Name = "ForceRun")]
        public bool ForceRun { get; set; }

        [DataMember(Name = "CheckOnly")]
        public bool CheckOnly { get; set; }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"Alignment Id : {this.Id}");
            sb.AppendLine($"Alignment Reference Id : {this.ReferenceId}");
            sb.AppendLine("Application Name : " + this.ApplicationName);
            // The input parameters text starts on its own line, with no break added after it;
            // ForceRun and CheckOnly are left out of the summary.
            sb.Append($"Input Parameters : \r\n{this.InputParameters}");
            return sb.ToString();
        }
    }
}
