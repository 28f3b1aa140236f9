// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using System;
using System.Reflection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.InstrumentServices
{
    /// <summary>Implemented by InstrumentInfo.</summary>
    public interface IInstrumentInfo
    {
        Version ServerVersion { get; }
        string ChamberType { get; }
        string DNumber { get; }
        string ElectronFinalLens { get; }
        string InstrumentServerVersion { get; }
        string IonCondensorOptics { get; }
        string MachineClassification { get; }
        string ScanningDevice { get; }
        string StageType { get; }
        string SystemType { get; }
    }
}
