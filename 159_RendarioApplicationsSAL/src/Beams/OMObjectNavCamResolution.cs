using Rendario.Applications.SAL.Infrastructure;
namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectNavCamResolution: ObjectModelObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectNavCamResolution" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">object name.</param>
        public OMObjectNavCamResolution(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Sets the resolution. 
        /// </summary>
        /// <param name="scanResolution">The scan resolution.</param>
        public void SetResolution(ScanResolution scanResolution)
        {
            // Always throws; no resolution is ever written to the object model.
            throw new SALBeamsException("Cannot set nav cam resolution because it's not supported in this version of xt.");
        }

        /// <summary>
        /// Gets the resolution.
        /// </summary>
        public ScanResolution GetResolution()
        {
            // Always throws; no resolution is ever read from the object model.
            throw new SALBeamsException("Cannot get nav cam resolution because it's not supported in this version of xt.");
        }
    }
}
