using System;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Provides operations for interacting with beam blanking during acquisitions exceeding the set limits specified in
    /// <see cref="IAcquisitionProtection"/>.
    /// </summary>
    public interface IAutoBeamBlank
    {
        /// <summary>
        /// Indicates whether the functionality of auto beam blanking is available.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Identifies a change in the behavior of the auto beam blank.
        /// </summary>
        event EventHandler<AutoBeamBlankMode> AutoBeamBlankModeChanged;

        /// <summary>
        /// Sets the requested mode.
        /// </summary>
        /// <param name="mode">The requested behavior for the auto beam blank.</param>
        /// <returns>An interface to manage the lifetime of the requested mode setting.</returns>
        IAutoBeamBlankModeSetting SetMode(AutoBeamBlankMode mode);

        /// <summary>
        /// Gets the current setting of the auto beam blank.
        /// </summary>
        /// <returns>The current setting of the auto beam blank.</returns>
        AutoBeamBlankMode GetMode();

        /// <summary>
        /// Gets the default mode of the auto beam blank.
        /// </summary>
        AutoBeamBlankMode GetDefaultMode();

        /// <summary>
        ///  Determines if the AutoBeamBlank supports a specified mode.
        /// </summary>
        /// <param name="mode">The mode to be checked.</param>
        /// <returns>True if the mode is supported.</returns>
        bool SupportsMode(AutoBeamBlankMode mode);
    }
}
