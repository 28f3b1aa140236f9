using System;

namespace Rendario.Imaging.Spectrum
{
    /// <summary>
    /// Provides access to a single spectrum.
    /// </summary>
    /// <typeparam name="T">Spectrum data type.</typeparam>
    public interface SpectrumData<T>  : IDisposable
    {
        /// <summary>
        /// Gets or sets the value for the given index as a normal array access.
        /// </summary>
        /// <param name="index">Index of the array.</param>
        /// <returns>The value cast to type T.</returns>
        T this[Int32 index] { get; set; }
    }
}
