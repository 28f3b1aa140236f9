/*
 * Operates the objective aperture, inserting the selected or a named aperture and retracting it,
 * either synchronously or as tasks, each reporting success as a bool.
 */
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IObjectiveApertureOperator
    {
        string SelectedAperture { get; }

        void IgnoreDisabledCheck();
        bool InsertObjectiveAperture();
        bool InsertObjectiveAperture(string objectiveApertureName);
        bool RetractObjectiveAperture();

        Task<bool> RetractObjectiveApertureAsync();

        Task<bool> InsertObjectiveApertureAsync();

        Task<bool> InsertObjectiveApertureAsync(string objectiveApertureName);
    }
}
