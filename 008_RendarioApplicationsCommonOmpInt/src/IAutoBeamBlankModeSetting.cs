using Rendario.Applications.Common.Omp.Interface.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Provides operations for modifying the Auto Beam Blank behavior.
    /// </summary>
    public interface IAutoBeamBlankModeSetting
    {
        /// <summary>
        /// Gets the mode set in this instance.
        /// </summary>
        AutoBeamBlankMode Mode { get; }

        /// <summary>
        /// Releases the change to the Auto Beam Blank behavior.
        /// </summary>
        void ReleaseMode();
    }
}
