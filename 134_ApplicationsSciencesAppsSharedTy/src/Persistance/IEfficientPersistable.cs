/*
 * Runs the given action inside one transaction on the persistable object.
 */
using System;

namespace Applications.SciencesAppsShared.Types.Persistance
{
    public interface IEfficientPersistable
    {
        void Transaction(Action action);
    }
}
