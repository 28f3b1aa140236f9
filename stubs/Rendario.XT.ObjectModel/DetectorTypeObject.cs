// Stands in for a detector type of a beam of the xT server's view server: its type, the modes it runs in and the
// active mode (the first until another is set). It is also the list of its modes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class DetectorTypeObject : DetectorType, IDetectorModes
    {
        private readonly List<DetectorModeObject> modes;

        public DetectorTypeObject(enDetectorType type, params DetectorModeObject[] modes)
        {
            DetectorType = type;
            this.modes = new List<DetectorModeObject>(modes);
            ActiveDetectorMode = modes[0];
        }

        public enDetectorType DetectorType { get; }

        public DetectorMode ActiveDetectorMode { get; set; }

        public IDetectorModes DetectorModes => this;

        public DetectorMode this[enDetectorMode DetectorMode]
        {
            get { return modes.FirstOrDefault(mode => mode.DetectorMode == DetectorMode) ?? throw new COMException($"The detector type runs in no mode {DetectorMode}"); }
        }

        public int Count()
        {
            return modes.Count;
        }

        public IEnumerator GetEnumerator()
        {
            return modes.GetEnumerator();
        }
    }
}
