namespace Rendario.Applications.Common.Logging
{
    /// <summary>
    /// Each call writes one entry to a single channel, so one entry never mixes levels. The
    /// methodName overloads tag that entry with the calling method. Message and args follow the
    /// params pattern, so args may be empty.
    /// </summary>
    public interface ILogChannel
    {
        //not going to the the ILogMessage paradigm with things as it doesn't work for everything well
        //e.g.
        //Debug and Error channels to the same log entry make no logical sense.
        //However, Info for some channels and error for others in the same log entry do.
        //to only make info or error, you have to interleave empty strings (and &nbsp;s) for padding
        //you can only write or not to a log entry, therefore you can't write b1 to D1 and b2 to E1 of the same entry

        void Error(string message, params object[] args);
        void Error(string methodName, string message, params object[] args);
        void Information(string message, params object[] args);
        void Information(string methodName, string message, params object[] args);
        void Fatal(string message, params object[] args);
        void Fatal(string methodName, string message, params object[] args);
        void Warning(string message, params object[] args);
        void Warning(string methodName, string message, params object[] args);
    }
}
