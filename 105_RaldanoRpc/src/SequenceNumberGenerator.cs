using System.Threading;

namespace Raldano.Rpc
{
    /// <summary>
    /// Hands out increasing numbers from 1, safely across threads; 0 stays free to mean "unset".
    /// </summary>
    internal class SequenceNumberGenerator
    {
        private int lastNumber;

        public int GenerateSequenceNumber()
        {
            return Interlocked.Increment(ref lastNumber);
        }
    }
}
