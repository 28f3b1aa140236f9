// Added: hands out the recipe builders over the acquisition's data, services and recipe library, written from its callers.
using System;
using Applications.Tomography.Sequencer.CompositeActivity;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder
{
    /// <summary>
    /// Creates a new builder on each call, and each builder shares the data, services and recipe
    /// library this factory was given, so nested recipes build on the same acquisition state.
    /// </summary>
    public class RecipeBuilderFactory : IRecipeBuilderFactory
    {
        private readonly ITomoActivityData _activityData;
        private readonly ITomoActivityServices _activityServices;
        private readonly IRecipeLibrary _recipeLibrary;

        /// <summary>
        /// All three dependencies are required; a null one throws ArgumentNullException at
        /// construction.
        /// </summary>
        public RecipeBuilderFactory(ITomoActivityData activityData, ITomoActivityServices activityServices, IRecipeLibrary recipeLibrary)
        {
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _activityServices = activityServices ?? throw new ArgumentNullException(nameof(activityServices));
            _recipeLibrary = recipeLibrary ?? throw new ArgumentNullException(nameof(recipeLibrary));
        }

        /// <summary>
        /// TiltScheme is the only type handled; any other value, including an undefined cast
        /// integer, throws ArgumentOutOfRangeException carrying that value.
        /// </summary>
        public IRecipeBuilder CreateBuilder(TomoRecipeBuilderType builderType)
        {
            switch (builderType)
            {
                case TomoRecipeBuilderType.TiltScheme:
                    return new TiltSchemeRecipeBuilder(_activityData, _activityServices, _recipeLibrary);
                default:
                    throw new ArgumentOutOfRangeException(nameof(builderType), builderType, null);
            }
        }
    }
}
