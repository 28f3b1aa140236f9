/*
 * Reports this feature as unavailable: IsAvailable and IsEnabled always return false, and setting
 * IsEnabled is ignored.
 */
namespace Rendario.Applications.SAL.Patterning
{
    internal class ISPI : IISPI
    {
        public ISPI(Infrastructure.ISessionInformation dummy)
        {

        }

        public bool IsAvailable { get { return false; } }

        public bool IsEnabled { get { return false; } set { } }
    }
}
