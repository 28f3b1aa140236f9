// Added: a builder of one recipe (a tree of tasks) of a tomography acquisition, written from its implementers.
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.TomographyRecipeBuilder
{
    public interface IRecipeBuilder
    {
        ITask BuildRecipe();
    }
}
