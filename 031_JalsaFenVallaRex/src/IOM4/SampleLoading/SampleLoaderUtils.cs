/*
 * Picks the sample loader implementation for an IOM 4.4 instrument. When the instrument's
 * SampleLoader can be viewed as the IomSampleLoaderRCW interface, it is wrapped in a new
 * SampleLoader; otherwise the UnAvailableSampleLoader.Instance placeholder is returned, so callers
 * always receive a non-null loader.
 */
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface.SampleLoading;
using IomCoreRCW;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Generic.SampleLoading;
using JalsaFen.VallaRex.Interfaces;

namespace JalsaFen.VallaRex.IOM4.SampleLoading
{
    public static class SampleLoaderUtils
    {
        private static ILogMessage Log { get; } =
            new LogMessage(Constants.LogOriginator, typeof(SampleLoaderUtils));

        public static ISampleLoader GetSupportedSampleLoader(IDisposeStack disposeStack,
            IPlatformAccess platformAccess,
            IInstrument4_4 iomInstrument44)
        {
            GenericsUtils.ThrowWhenNull(iomInstrument44, nameof(iomInstrument44));

            // A null result is treated as the instrument offering no usable sample loader.
            var sampleLoader = iomInstrument44.SampleLoader.As<IomSampleLoaderRCW.ISampleLoader>();
            if (sampleLoader != null)
            {
                Log.Developer1.Information($"Sample loader available, returning {typeof(SampleLoader).FullName}.");

                // disposeStack and platformAccess are passed on only on this path; the unavailable
                // path ignores them.
                return new SampleLoader(disposeStack, platformAccess, sampleLoader);
            }

            Log.Developer1.Information("Sample loader not available, returning UnAvailableSampleLoader.");

            return UnAvailableSampleLoader.Instance;
        }
    }
}
