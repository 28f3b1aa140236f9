// Rendario.Mre.Utils: byte conversion of spectrum channels, used to hash a spectrum's contents.
using System;
using System.Collections.Generic;

namespace Rendario.Mre.Utils
{
    public static class ConvertHelper
    {
        /// <summary>
        /// The channel values as consecutive 8-byte little-endian integers.
        /// </summary>
        public static byte[] GetByteArrayFromIntArray(IReadOnlyList<long> values)
        {
            var bytes = new byte[values.Count * sizeof(long)];
            for (var i = 0; i < values.Count; i++)
            {
                var v = values[i];
                for (var b = 0; b < sizeof(long); b++)
                    bytes[i * sizeof(long) + b] = (byte)(v >> (8 * b));
            }

            return bytes;
        }
    }
}
