/*
 * Declares the public settings struct and interfaces for the two energy-filter tasks, plus opaque
 * unmanaged structs whose pointers the managed task classes take in their constructors. Each
 * interface combines ITask with IDisposable and exposes get/set camera acquisition and diagnostic
 * settings.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.AutoStar.Tasks;
using Rendario.AutoStar.Tasks.Basic;

namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    public struct AdjustZeroLossPeakTaskSettings
    {
        public double SearchRange;
        public bool CheckTransparency;
        public double FineSlitWidthInEv;
        public double WideSlitWidthInEv;
    }

    public interface IAdjustZeroLossPeakTask : ITask, IDisposable
    {
        CameraAcquisitionSettings CreateCameraAcquisitionSettings(String cameraName);

        CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }
        AdjustZeroLossPeakTaskSettings Settings { get; set; }
        DiagnosticDataSettings DiagnosticDataSettings { get; set; }}

    /// <summary>
    /// Same camera and diagnostic members as IAdjustZeroLossPeakTask, without a task-specific
    /// Settings property.
    /// </summary>
    public interface IAutoTuneTask : ITask, IDisposable
    {
        CameraAcquisitionSettings CreateCameraAcquisitionSettings(String cameraName);

        CameraAcquisitionSettings CameraAcquisitionSettings { get; set; }
        DiagnosticDataSettings DiagnosticDataSettings { get; set; }
    }
}

namespace Rendario.AutoStar.Tasks.EnergyFilter.Unmanaged
{
    /// <summary>
    /// Holds a single pointer-sized field, so a pointer to this struct can stand for the native
    /// object pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct IAdjustZeroLossPeakTask 
    {
        IntPtr lpVtbl;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct IAutoTuneTask 
    {
        IntPtr lpVtbl;
    }
}
