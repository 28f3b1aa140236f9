using Rendario.Imaging.gen;
using System;

namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// Retrieve reference information related to a reference data set.
    /// </summary>
    public interface ICapReferenceInformation
    {
        /// <summary>
        /// Reference data type.
        /// </summary>
        ReferenceDataType Type { get; }

        /// <summary>
        /// User readable textual information related to the reference data.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Availability of refrecence data
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Time stamp of acquisition or calculation.
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Reference image.
        /// </summary>
        IRawImage ReferenceImage { get; }
    }
}
