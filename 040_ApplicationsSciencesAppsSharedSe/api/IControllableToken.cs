using System;
using Rendario;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// Where stop, pause and resume requests for a running sequence come from.
    /// </summary>
    public interface IControllableToken
    {
        event EventHandler<EventArgs<TaskTokenAction>> TokenActionEvent;

        void Stop();

        void Pause();

        void Resume();
    }
}
