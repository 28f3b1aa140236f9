// Stand-in for the DMP App Connect library's dataset selection window (part of the sign-in service, not rebuilt):
// it selects nothing, so it ends with no activity and the FailedNoSelection status.
using System;
using System.Collections.Generic;
using System.Windows;


namespace DmpLibraryAthenaAppConnect
{
    public class AthenaDatasetWindow : Window, IDisposable
    {
        public AthenaDatasetWindow(Uri dmpUri, ITokens tokens)
        {
            DMPUri = dmpUri;
            Tokens = tokens;
        }

        public Uri DMPUri { get; }
        public ITokens Tokens { get; }
        public IReadOnlyCollection<string> InstantiableElementsTypeNames { get; set; }
        public IReadOnlyCollection<string> SelectableElementTypeNames { get; set; }
        public IReadOnlyCollection<string> RecentActivitiesTypeNames { get; set; }
        public Models.Selection PreviousSelection { get; set; }
        public string DefaultElementName { get; set; }
        public Models.Selection Activity { get; protected set; }
        public Status Status { get; protected set; } = Status.FailedNoSelection;

        public void Dispose()
        {
        }
    }
}
