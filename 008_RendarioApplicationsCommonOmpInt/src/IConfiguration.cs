using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The configuration of the microscope.
    /// </summary>
    public interface IConfiguration
    {
        MicroscopeType ProductFamily { get; }

        string ProductVersion { get; }

        Version TemServerVersion { get; }

        bool ProbeCorrectorAvailable { get; }
    }
}
