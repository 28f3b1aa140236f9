// Stands in for the detector list of a beam of the xT server's view server: the detector types that the beam offers
// and the active one (the first until another is set). A beam here has this one list, so it is also the beam's list
// of lists.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class DetectorListObject : DetectorList, IDetectorLists
    {
        private readonly List<DetectorTypeObject> detectorTypes;

        public DetectorListObject(IEnumerable<DetectorTypeObject> detectorTypes)
        {
            this.detectorTypes = new List<DetectorTypeObject>(detectorTypes);
            ActiveDetectorType = this.detectorTypes.Count > 0 ? this.detectorTypes[0] : null;
        }

        /// <summary>The name of the detector set, under which the image data source attaches its detector.</summary>
        public string State => "Default";

        public DetectorType ActiveDetectorType { get; set; }

        public IEnumerable DetectorTypes => detectorTypes;

        public DetectorList this[int index] => index == 0 ? this : throw new COMException($"The beam holds no detector list {index}");

        public int Count()
        {
            return 1;
        }

        public IEnumerator GetEnumerator()
        {
            return new[] { this }.GetEnumerator();
        }
    }
}
