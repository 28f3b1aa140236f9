using System;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Exception thrown to break a sequence operation
    /// </summary>
    public class BreakSequenceException : Exception
    {
    }
}
