/*
 * Keeps a registry of acquisition run activities keyed by Id, with every read and write made under
 * a lock on the one dictionary so several threads see a consistent set. Removing or clearing
 * entries also calls TryDispose on the activities being dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using Core.Shared.Utilities.Dispose;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities
{
    public class DMPAcquisitionRunActivities : IDMPAcquisitionRunActivities
    {
        /// <summary>
        /// Also serves as the lock object for every member.
        /// </summary>
        private Dictionary<string, IDMPAcquisitionRunActivity> Activities { get; } =
            new Dictionary<string, IDMPAcquisitionRunActivity>();

        public void Add(IDMPAcquisitionRunActivity acquisitionRunActivity)
        {
            lock (Activities)
            {
                // Adding the same instance twice does nothing; only a different instance under an
                // existing Id throws.
                if (Activities.TryGetValue(acquisitionRunActivity.Id, out var activity))
                {
                    if (!ReferenceEquals(acquisitionRunActivity, activity))
                    {
                        throw new InvalidOperationException("Activities already contains a different instance for " +
                                                            acquisitionRunActivity.Id);
                    }
                }
                else
                {
                    Activities.Add(acquisitionRunActivity.Id, acquisitionRunActivity);
                }
            }
        }

        public void Remove(IDMPAcquisitionRunActivity acquisitionRunActivity)
        {
            lock (Activities)
            {
                // The entry is found by Id alone, and TryDispose runs on the passed instance even
                // when nothing was removed.
                Activities.Remove(acquisitionRunActivity.Id);
                acquisitionRunActivity.TryDispose();
            }
        }

        public IDMPAcquisitionRunActivity Get(string id)
        {
            return Get<IDMPAcquisitionRunActivity>(id);
        }

        public T Get<T>(string id) where T : IDMPAcquisitionRunActivity
        {
            lock (Activities)
            {
                // A missing Id gives default(T), which is null for reference types; a stored
                // activity that is not a T makes the cast throw.
                return Activities.TryGetValue(id, out var activity) ? (T) activity : default(T);
            }
        }

        public IDMPAcquisitionRunActivity[] GetAll()
        {
            lock (Activities)
            {
                // Copies the values, so callers can iterate outside the lock.
                return Activities.Values.ToArray();
            }
        }

        public void Clear()
        {
            lock (Activities)
            {
                foreach (var activity in Activities.Values)
                {
                    activity.TryDispose();
                }

                Activities.Clear();
            }
        }
    }
}
