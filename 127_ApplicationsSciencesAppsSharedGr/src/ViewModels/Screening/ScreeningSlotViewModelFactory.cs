/*
 * Builds screening slot view models from slot DTOs, handing each new view model the same
 * synchronization context, acquisition service and model factories that were supplied once at
 * construction. The factory keeps no other state, so every call yields a separate view model that
 * shares those dependencies.
 */
using System.Threading;

using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;

using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening
{
    public class ScreeningSlotViewModelFactory : IScreeningSlotViewModelFactory
    {
        /// <summary>
        /// Captured once and passed unchanged to every view model this factory creates.
        /// </summary>
        private SynchronizationContext SynchronizationContext { get; }
        private IImageDataModelFactory ImageDataModelFactory { get; }
        private INodeViewModelFactory NodeViewModelFactory { get; }
        private IScreeningSlotAcquisitionService ScreeningSlotAcquisitionService { get; }

        public ScreeningSlotViewModelFactory(SynchronizationContext synchronizationContext, IImageDataModelFactory imageDataModelFactory,
         INodeViewModelFactory nodeViewModelFactory, IScreeningSlotAcquisitionService screeningSlotAcquisitionService)
        {
            // Each checked dependency is stored as the value ThrowWhenNull returns for it.
            SynchronizationContext = synchronizationContext.ThrowWhenNull(nameof(synchronizationContext));
            ImageDataModelFactory = imageDataModelFactory.ThrowWhenNull(nameof(imageDataModelFactory));
            NodeViewModelFactory = nodeViewModelFactory.ThrowWhenNull(nameof(nodeViewModelFactory));
            ScreeningSlotAcquisitionService = screeningSlotAcquisitionService;
        }

        public IScreeningSlotViewModel CreateScreeningSlotViewModel(ScreeningSlotDto screeningSlotDto)
        {
            // The DTO goes through unchecked, last, after the four shared dependencies.
            return new ScreeningSlotViewModel(SynchronizationContext, ScreeningSlotAcquisitionService, ImageDataModelFactory, NodeViewModelFactory, screeningSlotDto);
        }
    }
}
