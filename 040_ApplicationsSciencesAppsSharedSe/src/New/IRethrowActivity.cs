/*
 * An activity that holds an exception in a settable CaughtException property.
 */
using System;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    public interface IRethrowActivity : IActivity
    {
        Exception CaughtException
        {
            get;
            set;
        }

    }
}
