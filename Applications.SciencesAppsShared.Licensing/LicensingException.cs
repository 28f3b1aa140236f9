// Written from its callers (the start-up checks' trial activation): the licensing library is in no part.
using System;

namespace Applications.SciencesAppsShared.Licensing
{
    /// <summary>
    /// A licence could not be checked or activated.
    /// </summary>
    public class LicensingException : Exception
    {
        public LicensingException(string message) : base(message)
        {
        }
    }
}
