/*
 * Gives objective-aperture activities shared checks that compare the aperture reported by the
 * accessor with the user's selection, and ask whether optimize-optics is available; subclasses
 * reach both collaborators through protected properties set once in the constructor.
 */
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.Tomography.Tasks.ObjectiveAperture
{
    public abstract class ObjectiveApertureActivityBase
    {
        private readonly IOptimizeOpticsAvailabilityService _optimizeOpticsAvailabilityService;

        protected ObjectiveApertureActivityBase(IObjectiveApertureSelection apertureSelection, IObjectiveApertureAccessor apertureAccessor, IOptimizeOpticsAvailabilityService optimizeOpticsAvailabilityService)
        {
            _optimizeOpticsAvailabilityService = optimizeOpticsAvailabilityService;
            ApertureSelection = apertureSelection;
            ApertureAccessor = apertureAccessor;
        }

        protected IObjectiveApertureSelection ApertureSelection { get; }

        protected IObjectiveApertureAccessor ApertureAccessor { get; }

        protected bool IsOptimizeOpticsAvailable()
        {
            return _optimizeOpticsAvailabilityService.IsOptimizeOpticsFeatureAvailable;
        }

        protected bool IsInsertedApertureMatchUserSelected()
        {
            // Plain string equality is ordinal and case-sensitive, and it is true when both names
            // are null.
            return ApertureAccessor.SelectedObjectiveAperture == ApertureSelection.UserSelectedObjectiveAperture;
        }

        protected bool IsInsertedPhasePlateAndUserSelectedNone()
        {
            // Both must hold: a phase plate is inserted while the user chose the literal "[None]"
            // entry.
            return ApertureAccessor.SelectedObjectiveApertureType == ApertureType.PhasePlate && ApertureSelection.UserSelectedObjectiveAperture == "[None]";
        }

        protected bool IsNoneApertureInserted()
        {
            // Only the exact "[None]" text matches, so a null name gives false.
            return ApertureAccessor.SelectedObjectiveAperture == "[None]";
        }
    }
}
