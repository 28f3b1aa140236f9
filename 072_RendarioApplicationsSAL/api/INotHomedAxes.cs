// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by StageAxesParameter.</summary>
    public interface INotHomedAxes
    {
        StageAxisMask ActualValue { get; set; }
    }
}
