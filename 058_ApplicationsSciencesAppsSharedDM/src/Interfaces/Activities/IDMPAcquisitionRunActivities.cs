/*
 * Declares a store of acquisition run activities keyed by id, with add, remove, lookup, snapshot
 * and clear.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities
{
    /// <summary>
    /// The acquisition run activities by id.
    /// </summary>
    public interface IDMPAcquisitionRunActivities
    {
        void Add(IDMPAcquisitionRunActivity acquisitionRunActivity);
        void Remove(IDMPAcquisitionRunActivity acquisitionRunActivity);
        IDMPAcquisitionRunActivity Get(string id);
        /// <summary>
        /// A typed lookup for callers that know the activity's concrete kind.
        /// </summary>
        T Get<T>(string id) where T : IDMPAcquisitionRunActivity;
        IDMPAcquisitionRunActivity[] GetAll();
        void Clear();
    }
}
