/*
 * Forwards resolution reads and writes, and the availability check, to an object model wrapper
 * named by appending ".Resolution" to the beam's object model name, so "X" becomes "X.Resolution".
 * Nothing is cached; each access goes to the wrapper.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class NavCamResolution : INavCamResolution
    {
        #region members

        /// <summary>
        /// Link to resolution within OM
        /// </summary>
        private readonly OMObjectNavCamResolution resolution;
        private const string resolutionName = ".Resolution";
        #endregion

        public NavCamResolution(ISessionInformation sessionInfo, string beamObjectModelName)
        {
                resolution = new OMObjectNavCamResolution(sessionInfo, beamObjectModelName + resolutionName);
        }


        public bool IsAvailable
        {
            get { return resolution.IsAvailable; }
        }
        public ScanResolution Resolution
        {
            get { return resolution.GetResolution(); }
            set { resolution.SetResolution(value); }
        }
    }
}
