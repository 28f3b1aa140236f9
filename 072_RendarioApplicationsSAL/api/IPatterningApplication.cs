// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by PatterningApplication.</summary>
    public interface IPatterningApplication
    {
        string ApplicationName { get; }
        double CorrectionFactor { get; set; }
    }
}
