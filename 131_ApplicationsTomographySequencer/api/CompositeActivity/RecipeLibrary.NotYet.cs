// Added: the members of the recipe library that build activities of Applications.Tomography.Tasks which are not built yet.
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    public partial interface IRecipeLibrary
    {
        /// <summary>Sets the optics of the given preset.</summary>
        ITask CreateSetOpticsActivity(CommonPresetEnum preset);

        /// <summary>Checks that the microscope is operational (its column valves open too, when asked) before a recipe starts.</summary>
        ITask CreateGeneralRecipePreparationStep(bool checkColumnValves);
    }

    public partial class RecipeLibrary
    {
        public ITask CreateSetOpticsActivity(CommonPresetEnum preset)
        {
            var activity = Build<SetOpticsActivityBuilder>();
            switch (activity)
            {
                case SetTemOpticsActivity tem:
                    tem.OpticsPreset = preset;
                    break;
                case SetStemOpticsActivity stem:
                    stem.OpticsPreset = preset;
                    break;
            }
            return Run(activity);
        }

        public ITask CreateGeneralRecipePreparationStep(bool checkColumnValves)
        {
            var activity = (CheckMicroscopeOperationalActivity)Build<CheckMicroscopeOperationalActivityBuilder>();
            activity.CheckColumnValves = checkColumnValves;
            return Run(activity);
        }
    }
}
