/*
 * Derives identifiers from the content of a spectrum or a mineral.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Mre.Utils;
using Nano.Utils.Common.Collections;
using Nano.Utils.Common.QSUtils;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class SpectrumChannelGuidFactory
    {
        /// <summary>
        /// The 16-byte MD5 digest of the channel bytes fills a Guid exactly, so spectra with
        /// identical counts get the same Guid. Null or empty spectra give Guid.Empty.
        /// </summary>
        public static Guid CreateGuidFromContents(ISpectrum o)
        {
            if (o == null || o.ChannelCounts == null || o.ChannelCounts.Count == 0) return Guid.Empty;

            using (var md5Generator = MD5.Create())
            {
                var channels = ConvertHelper.GetByteArrayFromIntArray(o.ChannelCounts);

                return new Guid(md5Generator.ComputeHash(channels));
            }
        }

        public static string CreateGuidChemistry(Mineral mineral)
        {
            // Components are sorted by atomic number and joined as symbol plus percentage, e.g. O
            // 40 and Fe 60 give "O40,Fe60".
            return string.Join(",", mineral.ListComponents.OrderBy(c => QSPeriodicTable.GetElement(c.ElementSymbol).AtomicNumber).Select(c => $"{c.ElementSymbol}{ c.Percentage.Value}" ));
        }
    }
}
