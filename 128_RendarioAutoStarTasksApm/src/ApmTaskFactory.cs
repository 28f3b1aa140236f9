/*
 * Declares the contract for creating four automated alignment and measurement tasks, together with
 * the plain-data settings and results types those tasks exchange. IFactory pairs each Create
 * method with an IsSupported query that returns a flag and reports an explanation through an out
 * parameter. Each task interface combines ITask and IDisposable with struct-typed Settings and
 * Results properties and a DiagnosticDataSettings property. One task also exposes initial and
 * final images.
 */
using Rendario.AutoStar;
using System.Runtime.InteropServices;

namespace Rendario.AutoStar.Tasks.Apm
{
    public delegate void ImageAcquiredEventHandler(object gcSender, ImageAcquiredEventArgs gcEventArgs);

    public interface IFactory
    {
        IAlignCondenserCenterTemTask CreateAlignCondenserCenterTemTask();
        /// <summary>
        /// The bool is marshalled as a single byte, not the default four-byte Win32 BOOL, so any
        /// unmanaged caller or implementer must use a one-byte value here and on the other
        /// IsSupported methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAlignCondenserCenterTemTaskSupported(out string explanation);

        IAlignCondenserCenterProbeStemTask CreateAlignCondenserCenterProbeStemTask();
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAlignCondenserCenterProbeStemTaskSupported(out string explanation);

        IMeasureStemIntensityForFocusedDiffractionSpotTask
            CreateMeasureStemIntensityForFocusedDiffractionSpotTask();
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsMeasureStemIntensityForFocusedDiffractionSpotTaskSupported(out string explanation);

        IAlignIntensityListStemDiffractionTask CreateAlignIntensityListStemDiffractionTask();
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAlignIntensityListStemDiffractionTaskSupported(out string explanation);
    }

    /// <summary>
    /// The fields are public and the type is a value type, so each read of a Results property gives
    /// the caller a copy. Changing that copy does not affect the task.
    /// </summary>
    public struct AlignCondenserCenterTemTaskResults
    {
        public int NumberOfIterations;

        public double InitialDeltaPos;

        public double FinalDeltaPos;

        public bool Converged;

        public bool Improved;
    }

    public struct AlignCondenserCenterTemTaskSettings
    {
        public double ConvergenceFactor;
        public int SmallestDeltaPos;
        public int MaximumNumberOfIterations;

        public double MinimumIlluminatedAreaLm;
        public double MinimumIlluminatedAreaSa;
        public double MaximumIlluminatedArea;

        public double TimeDelayBetweenImages;
        public double EftemMagnificationCorrectionFactor;
    }

    /// <summary>
    /// This struct has the same fields as the TEM results, but the two are distinct types, so
    /// neither can be assigned to the other without copying field by field.
    /// </summary>
    public struct AlignCondenserCenterProbeStemTaskResults
    {
        public int NumberOfIterations;

        public double InitialDeltaPos;

        public double FinalDeltaPos;

        public bool Converged;

        public bool Improved;
    }

    public struct AlignCondenserCenterProbeStemTaskSettings
    {
        public double MaximumSpotDisplacement;
        public int MaximumNumberOfIterations;
        public double MaximumDistanceFromCenterFactor;
        public bool ForceUpdateStemIntensityForFocusedDiffractionSpot;
    }

    public interface IAlignCondenserCenterProbeStemTask : ITask, System.IDisposable
    {
        /// <summary>
        /// Settings is a struct property, so an assignment such as
        /// task.Settings.MaximumNumberOfIterations = 5 does not compile. Read the value, change the
        /// local copy, then assign it back.
        /// </summary>
        AlignCondenserCenterProbeStemTaskSettings Settings { get; set; }

        DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        AlignCondenserCenterProbeStemTaskResults Results { get; }
    }

    public struct MeasureStemIntensityForFocusedDiffractionSpotTaskResults
    {
        public double StemIntensityForFocusedDiffractionSpot;
    }

    public struct MeasureStemIntensityForFocusedDiffractionSpotTaskSettings
    {
        public bool ForceUpdate;
    }

    public interface IMeasureStemIntensityForFocusedDiffractionSpotTask : ITask, System.IDisposable
    {
        MeasureStemIntensityForFocusedDiffractionSpotTaskSettings Settings { get; set; }

        DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        MeasureStemIntensityForFocusedDiffractionSpotTaskResults Results { get; }
    }

    public struct AlignIntensityListStemDiffractionTaskResults
    {
        public double InitialIntensListValue;

        public double FinalIntensListValue;
    }

    /// <summary>
    /// A value created with new or default has every field zero, including ImageSize, DwellTime and
    /// KernelSize. Nothing shown here supplies other defaults, so callers must set each field
    /// explicitly.
    /// </summary>
    public struct AlignIntensityListStemDiffractionTaskSettings
    {
        public int MaximumNumberOfIterations;
        public int NumberOfCoarseSteps;
        public int NumberOfFineSteps;
        public double InitialStepSize;
        public double StepSizeCorrectionFactor;
        public double AttenuationFactor;
        public int ImageSize;
        public double DwellTime;
        public int KernelSize;
    }

    public interface IAlignIntensityListStemDiffractionTask : ITask, System.IDisposable
    {
        AlignIntensityListStemDiffractionTaskSettings Settings { get; set; }

        DiagnosticDataSettings DiagnosticDataSettings { get; set; }

        AlignIntensityListStemDiffractionTaskResults Results { get; }

        /// <summary>
        /// Returns a MicroscopeImage, separate from the numeric values in Results.
        /// </summary>
        MicroscopeImage GetInitialImage();

        MicroscopeImage GetFinalImage();
    }
}
