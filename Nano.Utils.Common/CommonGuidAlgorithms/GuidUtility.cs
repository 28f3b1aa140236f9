// Nano.Utils.Common.CommonGuidAlgorithms: name-based Guids (RFC 4122 version 5, SHA-1), so a name
// always gives the same Guid.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Nano.Utils.Common.CommonGuidAlgorithms
{
    public static class GuidUtility
    {
        /// <summary>
        /// Namespace of the solid solution names.
        /// </summary>
        public static readonly Guid SolidSolutionNamespace = new Guid("9f3c2a61-5a43-4d1e-9a53-2f0d6c1b7e48");

        public static Guid CreateSolidSolutionGuid(string name) => Create(SolidSolutionNamespace, name);

        public static Guid Create(Guid namespaceId, string name)
        {
            // Guid.ToByteArray stores the first three fields little-endian. Swapping them gives
            // the RFC 4122 network byte order that the namespace must be hashed in.
            var namespaceBytes = namespaceId.ToByteArray();
            SwapByteOrder(namespaceBytes);
            var nameBytes = Encoding.UTF8.GetBytes(name);

            byte[] hash;
            using (var sha1 = SHA1.Create())
            {
                sha1.TransformBlock(namespaceBytes, 0, namespaceBytes.Length, null, 0);
                // Hashes the namespace bytes followed by the UTF-8 name as one SHA-1 message, so
                // the same namespace and name always give the same hash.
                sha1.TransformFinalBlock(nameBytes, 0, nameBytes.Length);
                hash = sha1.Hash;
            }

            var guidBytes = new byte[16];
            // Keeps the first 16 of SHA-1's 20 bytes.
            Array.Copy(hash, 0, guidBytes, 0, 16);
            // Sets the version nibble to 5, the name-based SHA-1 version.
            guidBytes[6] = (byte)((guidBytes[6] & 0x0F) | 0x50);
            // Sets the top two bits of this byte to 10, the RFC 4122 variant.
            guidBytes[8] = (byte)((guidBytes[8] & 0x3F) | 0x80);
            // Swaps the byte order back so that the Guid constructor, which reads these fields
            // little-endian, holds the network-order value.
            SwapByteOrder(guidBytes);
            return new Guid(guidBytes);
        }

        private static void SwapByteOrder(byte[] guid)
        {
            Swap(guid, 0, 3);
            Swap(guid, 1, 2);
            Swap(guid, 4, 5);
            Swap(guid, 6, 7);
        }

        private static void Swap(byte[] b, int i, int j)
        {
            var t = b[i];
            b[i] = b[j];
            b[j] = t;
        }
    }
}
