using Maps.Grpc.Common;
using Microsoft.Win32;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Reads the server endpoint from HKLM and falls back to localhost:5620, always so off Windows.
    /// </summary>
    public class ServerApiPointFactory
    {
        const string registryKey = "SOFTWARE\\Brimerel Scientific\\Brimerel Scientific Maps Data Exchange Service";
        private const string defaultServerAddress = "localhost";
        private const int defaultserverPort = 5620;

        /// <summary>
        /// Returns server IP and Port to connect a Maps Grpc Api.
        /// </summary>
        public IServerApiPoint Create()
        {
            // There is no registry off Windows, so the defaults apply there.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return new ServerApiPoint(defaultServerAddress, defaultserverPort, false);
            }

            using RegistryKey? key = Registry.LocalMachine.OpenSubKey(registryKey);

            // The cast throws if ServerPort is stored as a non-DWORD value. A missing key, a
            // missing value or a value of 0 all select the defaults.
            var port = (int?)key?.GetValue("ServerPort", 0) ?? 0;
            
            var isFromRegistry = false;

            // When the port is missing or 0, the address stored in the registry is ignored too.
            if (port == 0)
            {
                return new ServerApiPoint(defaultServerAddress, defaultserverPort, isFromRegistry);
            }

            isFromRegistry = true;

            // A ServerAddress that is not a string gives null here.
            return new ServerApiPoint((key?.GetValue("ServerAddress", defaultServerAddress)) as string,
                                       port,
                                       isFromRegistry);
        }
    }
}
