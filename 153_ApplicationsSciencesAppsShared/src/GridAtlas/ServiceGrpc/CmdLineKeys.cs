namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
    /// <summary>
    /// Class encapsulating command line arguments or API parameter keys.
    /// </summary>
    internal static class CmdLineKeys
    {
        /// <summary>
        /// Command line argument or input parameter for specifying the client identifier.
        /// </summary>
        public const string ClientIdKey = "ClientId=";

        /// <summary>
        /// Command line argument or input parameter for forcing offline work (no call to MIM Application Framework).
        /// </summary>
        public const string UseOffline = "UseOffline";

        /// <summary>
        /// Command line argument or input parameter to force use of the categorization service or not.
        /// </summary>
        public const string UseCategorization = "UseCategorization";

        /// <summary>
        /// Command line argument or input parameter to control whether to use simulation service or the
        /// real grid recognition service.
        /// </summary>
        public const string UseSimulation = "UseSimulation";

        /// <summary>
        /// Parameter which when specified causes the images for the simulation service to be dynamically generated
        /// rather than using files found in the simulation images folder.
        /// </summary>
        public const string UseGeneratedSimulationImages = "UseGeneratedSimulationImages";

        /// <summary>
        /// Command line argument or input parameter for controlling column valve automation (only used if not receiving column valve
        /// instructions from the MIM Application Framework).
        /// </summary>
        public const string AutomateColumnValves = "AutomateColumnValves";

        /// <summary>
        /// Command line argument or input parameter for specifying IP address of object exposition service host.
        /// </summary>
        public const string IpAddressKey = "IpAddress=";

        /// <summary>
        /// Command line argument or input parameter for specifying port of object exposition host.
        /// </summary>
        public const string PortKey = "Port=";
    }
}
