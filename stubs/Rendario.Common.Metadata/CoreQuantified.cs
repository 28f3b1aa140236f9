// Stand-in for CoreQuantified of the outside Rendario.Common.Metadata library: the identity of a metadata record.
using System;

namespace Rendario.Common.Metadata
{
    public class CoreQuantified
    {
        public CoreQuantified()
        {
        }

        public CoreQuantified(Guid guid, string acquisitionServer, string acquisitionServerVersion)
        {
            Guid = guid;
            AcquisitionServer = acquisitionServer;
            AcquisitionServerVersion = acquisitionServerVersion;
        }

        public CoreQuantified(Guid guid, byte[] checksum, string acquisitionServer, string acquisitionServerVersion)
            : this(guid, acquisitionServer, acquisitionServerVersion)
        {
            Checksum = checksum;
        }

        public Guid Guid { get; set; }

        public byte[] Checksum { get; set; }

        public string AcquisitionServer { get; set; }

        public string AcquisitionServerVersion { get; set; }

        public string UserID { get; set; }
    }
}
