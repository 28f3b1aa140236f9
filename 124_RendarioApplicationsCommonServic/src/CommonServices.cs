using System;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Contract for setting up logging once per process; repeated Initialize calls are expected to
    /// be harmless.
    /// </summary>
    public interface IAutoStarLogService
    {
        /// <summary>
        /// Sets the logging level based off configurations
        /// </summary>
        void Initialize();
    }
}
