using System;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Raised when the configuration file of a session type cannot be read.
    /// </summary>
    public class FaultySessionDeserializationException : Exception
    {
        public FaultySessionDeserializationException(Type configurationType, string sessionTypeId, string fileName, string message, Exception innerException)
            : base(message, innerException)
        {
            ConfigurationType = configurationType;
            SessionTypeId = sessionTypeId;
            FileName = fileName;
        }

        public Type ConfigurationType { get; }

        public string SessionTypeId { get; }

        public string FileName { get; }
    }
}
