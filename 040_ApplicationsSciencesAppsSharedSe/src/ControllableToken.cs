/*
 * Turns Stop, Pause and Resume calls into TokenActionEvent raises that carry the matching
 * TaskTokenAction, with this token as sender.
 */
using System;
using Rendario;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class ControllableToken : IControllableToken
    {
        public event EventHandler<EventArgs<TaskTokenAction>> TokenActionEvent;

        public void Stop()
        {
            OnControllableToken(new EventArgs<TaskTokenAction>(TaskTokenAction.Stop));
        }

        public void Pause()
        {
            OnControllableToken(new EventArgs<TaskTokenAction>(TaskTokenAction.Pause));
        }

        public void Resume()
        {
            OnControllableToken(new EventArgs<TaskTokenAction>(TaskTokenAction.Resume));
        }

        private void OnControllableToken(EventArgs<TaskTokenAction> eventArgs)
        {
            // The null-conditional skips the raise when no handler is attached, so a call made
            // before anyone subscribes is simply lost.
            TokenActionEvent?.Invoke(this, eventArgs);
        }
    }
}
