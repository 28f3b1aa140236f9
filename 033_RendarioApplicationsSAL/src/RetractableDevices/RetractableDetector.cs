/*
 * Represents a retractable detector and reports which detector types are connected to it. The
 * query used depends on which object-model interface the underlying object implements.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using System.Collections.Generic;
    using System.Linq;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;
    using Rendario.Applications.SAL;

    /// <summary>
    /// Implementation of the IRetractableDevice interface
    /// </summary>
    internal class RetractableDetector : RetractableDevice, IRetractableDetector
    {
        /// <summary>
        /// Initializes a new instance of the RetractableDetector class.
        /// </summary>
        /// <param name="sessionInfo">Session Information.</param>
        /// <param name="objectModelName">Name of the object model.</param>
        public RetractableDetector(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
        }

        public IEnumerable<DetectorType> GetConnectedDetectors()
        {
            // IRetractableDetector2 is tested first because it exposes a list of detectors; the
            // older interface reports a single one.
            if (this.OMObject is IRetractableDetector2)
            {
                // Select is lazy, so the type conversion runs only when the result is enumerated.
                return ((IRetractableDetector2)this.OMObject).ConnectedDetectors.Select(det => DetectorTypeHelper.GetSALDetectorType(det));
            }
            else if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDetector)
            {
                Rendario.XT.Instrument.gen.IRetractableDetector retractableDetector = (Rendario.XT.Instrument.gen.IRetractableDetector)this.OMObject;
                // The older interface yields a list with exactly one element.
                return new List<DetectorType> { DetectorTypeHelper.GetSALDetectorType(retractableDetector.GetConnected()) };
            }
            else
            {
                // An unsupported object gives an empty list, not null.
                return new List<DetectorType>();
            }
        }
    }
}
