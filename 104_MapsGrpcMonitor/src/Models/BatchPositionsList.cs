/*
 * Root element of the positions file; the import converts each entry of BatchPositions.
 * IdentityKey has no DataMember, so it is never read from the file.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Maps.Grpc.Monitor.Models
{
    [DataContract(Name = DataContractConstants.BatchPositionsList, Namespace = DataContractConstants.BatchPositionsListNamespace)]
    public class BatchPositionsList : IBatchPositionsList, IExtensibleDataObject
    {
        [DataMember]
        public List<BatchPositionParameters> BatchPositions { get; set; }

        public string IdentityKey { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
