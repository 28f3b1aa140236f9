/*
 * Holds tool holder identity in memory. CurrentHolder starts as a fixed name and may be set
 * freely. AvailableHolders starts as an empty array, and IsAvailable keeps its default of false.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    using System;

    public class ToolHolders : IToolHolderID
    {
        public string CurrentHolder { get; set; } = "GenericHolder";

        public string[] AvailableHolders { get; private set; } = new string[0];

        public ToolHolders(ISessionInformation sessionInfo,string objectName)
        {
           
        }

        public bool IsAvailable { get; private set; }

        public event EventHandler<EventArgs<string>> CurrentHolderChanged;
    }
}
