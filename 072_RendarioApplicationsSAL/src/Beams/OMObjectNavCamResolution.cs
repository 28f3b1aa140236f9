/*
 * An object-model wrapper for the nav cam resolution whose get and set both throw
 * SALBeamsException, saying the connected xt version lacks support. NavCamResolution.Resolution
 * therefore always fails through this class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectNavCamResolution : ObjectModelObject
    {
        public OMObjectNavCamResolution(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public void SetResolution(ScanResolution scanResolution)
        {
            throw new SALBeamsException("Cannot set nav cam resolution because it's not supported in this version of xt.");
        }

        public ScanResolution GetResolution()
        {
            throw new SALBeamsException("Cannot get nav cam resolution because it's not supported in this version of xt.");
        }
    }
}
