/*
 * View model for one node category within a screening slot. It is built from a NodeCategoryDto and
 * reports each change of IsSelected to the slot acquisition service as a select or deselect call
 * for that slot and category.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening
{
    public class NodeCategoryViewModel : NotifyPropertyChangedBase, INodeCategoryViewModel
    {
        /// <summary>
        /// Slot the category belongs to. It is sent with every select or deselect call so the
        /// service can tell categories of different slots apart.
        /// </summary>
        private int SlotId { get; }

        /// <summary>
        /// CategoryId is set here before IsSelected, so the change notice during construction
        /// reaches the service with this category's id.
        /// </summary>
        public NodeCategoryViewModel(int slotId, NodeCategoryDto nodeCategoryDto, IScreeningSlotAcquisitionService screeningAcquisitionService)
        {
            ScreeningAcquisitionService = screeningAcquisitionService;
            SlotId = slotId;
            NrOfNodes = nodeCategoryDto.NrOfNodes;
            CategoryId = nodeCategoryDto.CategoryId;
            IsSelected = nodeCategoryDto.IsSelected;
        }

        public bool IsSelected
        {
            get => GetProperty<bool>();
            set => SetProperty(value, post: OnIsSelectedChanged);
        }

        public int NrOfNodes
        {
            get => GetProperty<int>();
            private set => SetProperty(value);
        }

        public int CategoryId
        {
            get => GetProperty<int>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// The old/new tuple is ignored. The method reads the already-stored IsSelected, so true
        /// leads to SelectNodeCategory and false leads to DeselectNodeCategory, both with the same
        /// SlotId and CategoryId.
        /// </summary>
        private void OnIsSelectedChanged((bool, bool) _)
        {
            if (IsSelected)
            {
                ScreeningAcquisitionService.SelectNodeCategory(SlotId, CategoryId);
            }
            else
            {
                ScreeningAcquisitionService.DeselectNodeCategory(SlotId, CategoryId);
            }

            RaisePropertyChanged(nameof(IsSelected));
        }

        private IScreeningSlotAcquisitionService ScreeningAcquisitionService { get; }
    }
}
