/*
 * String constants for the Athena task. The first seven are labels that AthenaTaskViewModel uses
 * as Property keys for DMP configuration rows. The rest are a default root storage folder, a
 * service name and the name of an environment variable.
 */
using System.IO;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Constants
{
    public class AthenaConstants
    {      
        public const string AuthenticationURL = "Authentication URL";
        public const string JobServiceURL = "Job Service URL";
        public const string EntityServiceURL = "Entity Service URL";
        public const string StorageServiceURL = "Storage Service URL";
        public const string AggregatorURL = "Aggregator URL";
        public const string ActivitiesURL = "Activities URL";
        /// <summary>
        /// The save step finds the root storage row by this exact text. So it must stay identical
        /// to the literal label that AddRootStoragePath writes.
        /// </summary>
        public const string RootStoragePath = "Root Storage Path URL";

        public const string RootStoragePathDefaultLocation = "C:\\OffloadData";

        public const string CameraOffloadService = "CameraOffloadService";

        public const string OffloadDataSmbMpcIP = "OFFLOAD_DATA_SMB_MPC_IP";
    }

}
