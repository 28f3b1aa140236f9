/*
 * Mutable holder for a session identifier string and an optional integer stream identifier.
 */
namespace Raldano.Rpc
{
    internal class PhysicalStreamMetadata
    {
        public PhysicalStreamMetadata()
        {
        }

        public string SessionId { get; set; }

        public int? StreamId { get; set; }
    }
}
