using Rendario.SharedObjects;

using System;
using System.Linq;

namespace Applications.SciencesAppsShared.Types.Services
{
    /// <summary>
    /// Sets or gets the optics related values from the microscope
    /// by combining the preset optics with the microscope settings values.
    /// 
    /// Uses IDisposableOpticsTransaction to achieve the combining of optics
    /// by leveraging dispose pattern to do necessary recordkeeping and cleanup.
    /// </summary>
    public interface IMicroscopeOpticsService
    {
        event EventHandler OpticsGotFromMicroscope;

        /// <summary>
        /// The bool reports the outcome of the set.
        /// </summary>
        event EventHandler<bool> OpticsSetToMicroscope;

        /// <summary>
        /// The overloads without a preset name act on the current preset.
        /// </summary>
        bool GetFromMicroscope();

        bool GetFromMicroscope(string presetName);

        void SetToMicroscope();

        void SetToMicroscope(string presetName);
    }
}
