using System;

namespace Rendario.Imaging.Spectrum
{
    /// <summary>
    /// Provides access for a spectra along a profile.
    /// </summary>
    /// <typeparam name="T">Spectrum data type.</typeparam>
    public interface SpectrumProfileData<T> : IDisposable
    {
        /// <summary>
        /// Gets the spectrum data "strip" at a given index.
        /// </summary>
        /// <param name="index">Index along the spectrum image profile.</param>
        /// <returns>The spectrum data.</returns>
        SpectrumData<T> this[Int32 index] { get; }
    }
}
