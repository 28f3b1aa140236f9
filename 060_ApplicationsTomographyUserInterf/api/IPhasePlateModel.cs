// Added: the phase plate model of the tomography screens, written from its caller (the beam diameter controller).
using System;

namespace Applications.Tomography.UserInterfaceWpf.Models.Shared
{
    public interface IPhasePlateModel
    {
        bool IsPhasePlateAvailable();

        /// <summary>
        /// Whether the session acquires with the phase plate.
        /// </summary>
        bool UsePhasePlate { get; }

        event EventHandler UsePhasePlateChanged;
    }
}
