/*
 * Parameterless exception type with no message, inner exception or extra data.
 */
using System;

namespace Raldano.Rpc
{
    internal class OutOfSequencePhysicalStreamException : Exception
    {
        public OutOfSequencePhysicalStreamException()
        { }
    }
}
