using Rendario.Common;

namespace Rendario.Imaging.Spectrum
{
    /// <summary>
    /// Enumerates the supported types of <see cref="SpectrumData{T}"/>
    /// and <see cref="SpectrumImageData{T}"/> encodings.
    /// </summary>
    public enum SpectrumEncoding
    {
        /// <summary>
        /// 8-bit unsigned integer.
        /// </summary>
        Unsigned8,

        /// <summary>
        /// 16-bit unsigned integer.
        /// </summary>
        Unsigned16,

        /// <summary>
        /// 32-bit unsigned integer.
        /// </summary>
        Unsigned32,

        /// <summary>
        /// 32-bit floating point number.
        /// </summary>
        Float32,

        /// <summary>
        /// 64-bit floating point number.
        /// </summary>
        Float64
    }

    /// <summary>
    /// Enumerates the supported types of spectrum
    /// objects.
    /// </summary>
    public enum SpectrumType
    {
        /// <summary>
        /// A simple spectrum.
        /// </summary>
        Spectrum,

        /// <summary>
        /// A spectrum profile, i.e. a line profile of spectra.
        /// </summary>
        SpectrumProfile,

        /// <summary>
        /// A spectrum image, i.e. a region of spectra.
        /// </summary>
        SpectrumImage
    }

    /// <summary>
    /// Enumerates the options for choosing an EDX detector.
    /// </summary>
    public enum SpectrumEdxDetectorPreset
    {
        /// <summary>
        /// User defined detector with manually set parameters.
        /// </summary>
        User,

        /// <summary>
        /// Super-X EDX Detector.
        /// </summary>
        SuperX,

        /// <summary>
        /// EDAX Super Ultrathin Window (SUTW) EDX Detector.
        /// </summary>
        EdaxSUTW,

        /// <summary>
        /// Moxtek 33-channel EDX Detector.
        /// </summary>
        Moxtek33
    }

    /// <summary>
    /// Enumerates the options for choosing an EELS detector.
    /// </summary>
    public enum SpectrumEELSDetectorType
    {
        /// <summary>
        /// Unknown EELS detector type.
        /// </summary>
        Unknown,

        /// <summary>
        /// Serial EELS detector.
        /// </summary>
        Serial,

        /// <summary>
        /// Parallel EELS detector.
        /// </summary>
        Parallel
    }

    /// <summary>
    /// Enumerates options for how a session file should respond
    /// when an item with the given path and name already exists.
    /// </summary>
    public enum SpectrumFileWriteOptions
    {
        /// <summary>
        /// Close and fail the open if a resource with the same name already exists.
        /// </summary>
        FailIfExists,

        /// <summary>
        /// Close and overwrite any existing resource with the same name.
        /// </summary>
        OverwriteExisting
    }
}
