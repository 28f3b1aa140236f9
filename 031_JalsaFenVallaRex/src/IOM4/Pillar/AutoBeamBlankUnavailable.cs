using System;

namespace JalsaFen.VallaRex.IOM4.Pillar
{
    public sealed class AutoBeamBlankUnavailable
        : Rendario.Applications.Common.Omp.Interface.IAutoBeamBlank
    {
        /// <summary>
        /// The private constructor makes this shared instance the only one.
        /// </summary>
        public static Rendario.Applications.Common.Omp.Interface.IAutoBeamBlank Instance { get; } = new AutoBeamBlankUnavailable();

        public bool IsAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Starts with an empty handler, so raising it never meets null, though nothing in this
        /// class raises it.
        /// </summary>
        public event EventHandler<Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode> AutoBeamBlankModeChanged = (_, __) => { };

        private AutoBeamBlankUnavailable() { }

        /// <summary>
        /// Setting a mode throws instead of returning a setting object, so no mode change is ever
        /// reported.
        /// </summary>
        public Rendario.Applications.Common.Omp.Interface.IAutoBeamBlankModeSetting SetMode(Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode mode)
        {
            throw new NotSupportedException("AutoBeamBlank is not supported.");
        }

        public Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode GetMode()
        {
            throw new NotSupportedException("AutoBeamBlank is not supported.");
        }

        public Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode GetDefaultMode()
        {
            throw new NotSupportedException("AutoBeamBlank is not supported.");
        }

        public bool SupportsMode(Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode mode)
        {
            throw new NotSupportedException("AutoBeamBlank is not supported.");
        }
    }
}
