/*
 * Creates node and node category view models for the screening views. It keeps the synchronization
 * context for node view models and the slot acquisition service for category view models, while
 * the slot id is supplied on each call.
 */
using System.Threading;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening.Interfaces;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening
{
    public class NodeViewModelFactory : INodeViewModelFactory
    {
        public NodeViewModelFactory(SynchronizationContext synchronizationContext, IScreeningSlotAcquisitionService screeningSlotAcquisitionService)
        {
            SynchronizationContext = synchronizationContext;
            ScreeningSlotAcquisitionService = screeningSlotAcquisitionService;
        }

        private SynchronizationContext SynchronizationContext { get; }

        private IScreeningSlotAcquisitionService ScreeningSlotAcquisitionService { get; }

        public INodeViewModel CreateNodeViewModel(NodeDto node, INodeCategoryViewModel? nodeCategoryViewModel)
        {
            return new NodeViewModel(SynchronizationContext, node, nodeCategoryViewModel);
        }

        /// <summary>
        /// Always returns a new instance. The category view model gets the shared acquisition
        /// service, so selection changes made through it reach that service.
        /// </summary>
        public INodeCategoryViewModel? CreateNodeCategoryViewModel(int slotId, NodeCategoryDto nodeCategory)
        {
            return new NodeCategoryViewModel(slotId, nodeCategory, ScreeningSlotAcquisitionService);
        }
    }
}
