// Stands in for a beam of a view of the xT server's view server: its type, the image data source that it scans into,
// and its detector list (the detector types that the beam offers, one active). It keeps no databar layout or user
// memento, which only shape the server's own display.
using System;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class ViewBeamObject : Beam
    {
        private readonly DetectorListObject detectorList;

        public ViewBeamObject(enDBBeamType type, ImageDataSource image, params DetectorTypeObject[] detectorTypes)
        {
            Type = type;
            Image = image;
            detectorList = new DetectorListObject(detectorTypes);
        }

        public enDBBeamType Type { get; }

        public ImageDataSource Image { get; }

        public DetectorList ActiveDetectorList => detectorList;

        public IDetectorLists DetectorLists => detectorList;

        public Configurator DatabarConfigurator => null;

        public UserMemento UserMemento => null;

        public Beam3 GetBeam3()
        {
            throw new NotSupportedException("The view server stand-in holds no legacy-mode beam");
        }
    }
}
