/*
 * A serializable record of one opening of a project, read from the project XML as part of its
 * History list. Property names serve as element names, and unrecognized elements are kept in
 * ExtensionData so they survive a round-trip.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Rendario.Applications.Perseus.Project")]
    public class ProjectOpenedRecord : IExtensibleDataObject
    {
        #region properties

        [DataMember]
        public String ComputerName { get; set; }

        [DataMember]
        public String MicroscopeModel { get; set; }

        [DataMember]
        public Version MicroscopeVersion { get; set; }

        [DataMember]
        public Version ApplicationVersion { get; set; }

        [DataMember]
        public DateTime DateTime { get; set; }

        [DataMember]
        public Guid PluginGuid { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
    }
}
