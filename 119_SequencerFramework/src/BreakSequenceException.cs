using System;

namespace SequencerFramework
{
    /// <summary>
    /// Thrown inside a repeated sub-sequence to leave the loop.
    /// </summary>
    public class BreakSequenceException : Exception
    {
    }
}
