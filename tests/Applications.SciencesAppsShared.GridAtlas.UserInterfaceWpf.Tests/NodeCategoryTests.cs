/*
 * Checks that a node category view model forwards selection changes to the slot acquisition
 * service mock. A category built from a selected DTO and then deselected must produce one select
 * and one deselect call, each carrying the first constructor argument and the DTO's category id.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening;
using Moq;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Tests
{
    /// <summary>
    /// A slot's node category view model, which hands its selection to the slot acquisition service.
    /// </summary>
    public sealed class NodeCategoryTests
    {
        [Fact]
        public void A_category_made_as_selected_and_then_deselected_reaches_the_service_with_its_own_id_only()
        {
            var service = new Mock<IScreeningSlotAcquisitionService>();

            // The node count of 3 appears in neither expected call, which carry only 2 and 5.
            var category = new NodeCategoryViewModel(2, new NodeCategoryDto { CategoryId = 5, IsSelected = true, NrOfNodes = 3 }, service.Object);
            category.IsSelected = false;

            service.Verify(s => s.SelectNodeCategory(2, 5));
            service.Verify(s => s.DeselectNodeCategory(2, 5));
            // Any call left unverified fails the test, such as a second select or one with other
            // arguments.
            service.VerifyNoOtherCalls();
        }
    }
}
