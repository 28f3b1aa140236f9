// Added: the other half of the batch position recipe builder, the refinement of a position that the batch marks for
// it, written from its caller and the refinement activities of Applications.Tomography.Tasks.
using System.Collections.Generic;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.AutoTracking;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder.BatchRecipeBuilder
{
    public partial class BatchPositionRecipeBuilder
    {
        /// <summary>
        /// A position to refine automatically has its tracking refined by an image shift, which
        /// the batch positions file keeps; the refinement data are then cleared.
        /// </summary>
        private ITask CreateRefinePosition()
        {
            return RecipeLibrary.CreateConditionalSequence(() =>
                    ActivityData.BatchParameters.CurrentBatchPosition.Status == BatchPositionStatus.AutoRefine)
                .WithBody(() => RecipeLibrary.CreateSequence(new List<ITask>
                    {
                        RecipeLibrary.CreateActivity<ReportPositionToBeRefinedActivityBuilder>(),
                        RecipeLibrary.CreateActivity<RefineBatchTrackingUsingImageShiftActivityBuilder>(),
                        RecipeLibrary.CreateActivity<UpdateBatchPositionsFileAfterRefinementActivityBuilder>(),
                        RecipeLibrary.CreateActivity<CleanUpRefinementDataActivityBuilder>()
                    })
                    .WithDebugTitle("Batch position refinement"));
        }
    }
}
