/*
 * Declares the contract for an energy-filter task that adjusts a zero-loss peak: callers set a
 * settings struct and camera and diagnostic settings on an IAdjustZeroLossPeakIliadTask, and read
 * a results struct that carries a calibration offset and an outcome state, with events for
 * acquired images and available results.
 */
using Rendario.AutoStar.Tasks;

namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    /// <summary>
    /// TaskUnknown is member zero, so a default-constructed results struct reports this state until
    /// something sets another.
    /// </summary>
    public enum AdjustZeroLossPeakIliadResultState
    {
        TaskUnknown,
        TaskCompleted,
        TaskFailedOnTransparencyCheck,
        TaskFailedOnMaximumIterations
    }

    public struct AdjustZeroLossPeakIliadTaskResults
    {
        public double ZeroLossPeakCalibrationOffsetEv;

        public AdjustZeroLossPeakIliadResultState ResultState;
    }

    public struct AdjustZeroLossPeakIliadTaskSettings
    {
        public double InitialDeltaEv;

        public double EpsilonDeltaEv;

        public int MaxIterations;

        public int NumberBlocks;

        public double ThresholdPercent;
    }

    public interface IAdjustZeroLossPeakIliadTask : ITask, System.IDisposable
    {
        /// <summary>
        /// Because Settings is a struct-typed property, assigning to one of its fields through the
        /// property does not compile; read a copy, change it, then assign the whole struct back.
        /// </summary>
        AdjustZeroLossPeakIliadTaskSettings Settings
        {
            get;
            set;
        }

        Rendario.AutoStar.Tasks.Basic.CameraAcquisitionSettings CameraAcquisitionSettings
        {
            get;
            set;
        }

        Rendario.AutoStar.DiagnosticDataSettings DiagnosticDataSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as System.ValueType, so readers must unbox it to a concrete struct to reach its
        /// fields.
        /// </summary>
        System.ValueType Results
        {
            get;
        }

        event Rendario.AutoStar.Tasks.EnergyFilter.ImageAcquiredEventHandler ImageAcquired;

        event Rendario.AutoStar.Tasks.EnergyFilter.ResultsAvailableHandler ResultsAvailable;

        Rendario.AutoStar.Tasks.Basic.CameraAcquisitionSettings CreateCameraAcquisitionSettings(string cameraName);
    }

    public delegate void ImageAcquiredEventHandler(object gcSender, Rendario.AutoStar.Tasks.EnergyFilter.ImageAcquiredEventArgs gcEventArgs);
}
namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    public enum ImageType
    {
        RegularImage,
        WobbleNegativeImage,
        WobblePositiveImage,
        WobbleDiffImage,
        HomedSlitImage,
        TopSlitEdgeImage,
        BottomSlitEdgeImage,
        FindHolesImage,
        DaImage,
        FinalFluCamImage,
        SlitRetractedImage,
        ScreenInsertedImage,
        ZlpImage,
        EftemPreEdge1,
        EftemPreEdge2,
        EftemPostEdge,
        EftemElMap,
        EftemJumpRatio,
        EftemRatio
    }
}
namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    public delegate void ResultsAvailableHandler(object sender, Rendario.AutoStar.Tasks.EnergyFilter.ResultsAvailableEventArgs eventArgs);
}
