// Stand-in for Rendario.Applications.xTUIServices.ManualMatchRemoteObjectConnectionHelper of the xT
// user-interface host: the TCP port of the manual-match remoting object and its address on this
// machine.
using System.Globalization;

namespace Rendario.Applications.xTUIServices
{
    public class ManualMatchRemoteObjectConnectionHelper
    {
        public int ManualMatchRemoteObjectPCPort
        {
            get { return 59778; }
        }

        public string GetConnectingString()
        {
            return string.Format(CultureInfo.InvariantCulture, "tcp://localhost:{0}/ManualMatchRemoteType", ManualMatchRemoteObjectPCPort);
        }
    }
}
