// Stands in for the dual-beam data source of a view of the xT server's view server: the beams that the view can show
// (none until one is added; the plain instrument adds the electron beam to quad 1) and the active one.
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class DualBeamDataSourceObject : IDualBeamDataSource, IDataSource, IBeams
    {
        public Beam ActiveBeam { get; set; }

        public IBeams Beams => this;

        public Beam ElectronBeam { get; set; }

        public Beam IonBeam { get; set; }

        public Beam OpticalBeam { get; set; }

        public Beam InfraredBeam { get; set; }
    }
}
