// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Positioning
{
    public interface IBeamTravel
    {
        void MoveStageToUnderBeam(BeamType beam);
        BeamType StageIsUnderWhichBeam();
    }
}
