/*
 * Declares per-slot selection of node category ids: callers select or deselect an id and read back
 * the selected ids as a list.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface INodeCategoryService
    {
        IList<int> GetSelectedCategories(int slotId);
        void SelectNodeCategory(int slotId, int categoryId);
        void DeselectNodeCategory(int slotId, int categoryId);
    }
}
