using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Class RedoDCMImage
    /// </summary>
    class RedoDCMImage : IRedoDCMImage
    {
        /// <summary>
        /// Enables/disables rescanning the last acquired image. Throws PlatformNotSupportedException
        /// setting the value.
        /// </summary>
        /// <value><c>true</c> if do rescan; otherwise, <c>false</c>.</value>
        /// <exception cref="System.PlatformNotSupportedException">DoRescan is not supported by this platform version.</exception>
        public bool DoRescan
        {
            get
            {
                // The getter throws too, so callers must check IsAvailable before touching
                // DoRescan.
                throw new System.PlatformNotSupportedException("DoRescan is not supported by this platform version.");
            }
            set
            {
                throw new System.PlatformNotSupportedException("DoRescan is not supported by this platform version.");
            }
        }

        /// <summary>
        /// RedoDCMImage is available
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // Always false, which matches DoRescan throwing on both get and set.
                return false;
            }
        }
    }
}
