/*
 * Holds a fixed tool holder state that ignores its session and name: CurrentHolder starts as
 * "GenericHolder", AvailableHolders stays empty and IsAvailable stays false.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    public class ToolHolders : IToolHolderID
    {
        public string CurrentHolder { get; set; } = "GenericHolder";

        public string[] AvailableHolders { get; private set; } = new string[0];

        public event EventHandler<EventArgs<string>> CurrentHolderChanged;

        public ToolHolders(ISessionInformation sessionInfo, string objectName)
        {
        }

        public bool IsAvailable { get; private set; } = false;
    }
}
