using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The instrument is not configured as a task needs it (for example no phase plate in the objective aperture).
    /// </summary>
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message) : base(message)
        {
        }
    }
}
