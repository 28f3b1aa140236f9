// Stand-in for the DMP App Connect library's sign-in window (a sign-in service, not rebuilt): it signs no one in,
// so it ends with no tokens and an unknown status.
using System;
using System.Windows;

namespace DmpLibraryAthenaAppConnect
{
    public class AthenaLoginWindow : Window, IDisposable
    {
        public AthenaLoginWindow(Uri dmpUri, bool executeLogIn)
        {
            DMPUri = dmpUri;
            ExecuteLogIn = executeLogIn;
        }

        public Uri DMPUri { get; }
        public bool ExecuteLogIn { get; }
        public ITokens Tokens { get; protected set; }
        public Status Status { get; protected set; } = Status.Unknown;

        public void Dispose()
        {
        }
    }
}
