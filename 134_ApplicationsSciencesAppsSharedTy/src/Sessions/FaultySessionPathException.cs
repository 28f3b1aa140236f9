using System;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Raised when the configuration file of a session type does not exist.
    /// </summary>
    public class FaultySessionPathException : Exception
    {
        public FaultySessionPathException(Type configurationType, string sessionTypeId, string fileName, string message)
            : base(message)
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
