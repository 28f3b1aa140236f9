using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// Represents the retractable detector device.
    /// </summary>
    internal class RetractableDetector : RetractableDevice, IRetractableDetector
    {
        /// <summary>
        /// Initializes new instance of the type <see cref="RetractableDetector"/>.
        /// </summary>
        /// <param name="sessionInfo">SessionInformation object used for connecting to microscope.</param>
        /// <param name="objectModelName">Name of the object model.</param>
        public RetractableDetector(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
        }

        /// <summary>
        /// Returns every detector the unit carries: the newer interface gives a list, the older one
        /// a single detector, and any other object gives an empty list.
        /// </summary>
        public IEnumerable<DetectorType> GetConnectedDetectors()
        {
            // The newer interface is tested first since an object may also implement the older
            // one; the result is lazily mapped on enumeration.
            if (OMObject is Rendario.XT.Instrument.gen.IRetractableDetector2)
                return ((Rendario.XT.Instrument.gen.IRetractableDetector2)OMObject).ConnectedDetectors.Select(det => DetectorTypeHelper.GetSALDetectorType(det));
            else if (OMObject is Rendario.XT.Instrument.gen.IRetractableDetector)
            {
                var omRetractableDetector = (Rendario.XT.Instrument.gen.IRetractableDetector)OMObject;
                return new List<DetectorType>() { DetectorTypeHelper.GetSALDetectorType(omRetractableDetector.GetConnected()) };
            }
            return new List<DetectorType>();
        }
    }
}
