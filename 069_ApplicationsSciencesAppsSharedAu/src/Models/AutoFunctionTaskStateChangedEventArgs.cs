/*
 * Carries a task's state before and after a change; the triple-image task raises it each time its
 * State is assigned, even to the same value.
 */
using System;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    public class AutoFunctionTaskStateChangedEventArgs : EventArgs
    {
        public AutoFunctionTaskStateChangedEventArgs(AutoFunctionTaskState oldState, AutoFunctionTaskState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public AutoFunctionTaskState OldState { get; }

        public AutoFunctionTaskState NewState { get; }
    }
}
