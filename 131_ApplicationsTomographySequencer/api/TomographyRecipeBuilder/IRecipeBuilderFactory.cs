// Added: hands the recipe builders to the builders whose recipe holds another one, written from its callers.
namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder
{
    public interface IRecipeBuilderFactory
    {
        IRecipeBuilder CreateBuilder(TomoRecipeBuilderType builderType);
    }
}
