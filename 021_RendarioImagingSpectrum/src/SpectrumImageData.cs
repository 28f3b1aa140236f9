using System;
using System.Drawing;
using RendarioImaging = Rendario.Imaging.RawImage;

namespace Rendario.Imaging.Spectrum
{
    /// <summary>
    /// Enumerates the supported types of <see cref="SpectrumImageData{T}"/>
    /// encodings.
    /// </summary>
    public enum SpectrumStreamEncoding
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
        Unsigned32
    }
    /// <summary>
    /// Provides access to the stored spectrum image counts.
    /// </summary>
    /// <typeparam name="T">Data type.</typeparam>
    public interface SpectrumImageData<T> : IDisposable
    {

        /// <summary>
        /// Gets the <see cref="SpectrumData{T}"/> at the specified spatial location.
        /// </summary>
        SpectrumData<T> this[Point location]
        {
            // Each call returns a SpectrumData<T>, which is IDisposable like this interface. This
            // contract sets no bounds on the Point, so which locations are valid, and what an
            // out-of-range one does, is left to the implementing class.
            get;
        }
    }
}
