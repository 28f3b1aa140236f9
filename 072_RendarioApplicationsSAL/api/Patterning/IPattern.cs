// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>Implemented by Pattern.</summary>
    public interface IPattern
    {
        string GISNeedlePosition { get; set; }
        BeamType BeamType { get; set; }
        Length Blur { get; set; }
        Length Defocus { get; set; }
        bool? Enabled { get; set; }
        IGasDutyCycles GasDutyCycles { get; set; }
        string GasType { get; set; }
        int ID { get; set; }
        bool? IsExclusionZone { get; set; }
        IPatterningApplication PatterningApplication { get; set; }
        Time RefreshTime { get; set; }
        void AddOffset(Length x, Length y);
    }
}
