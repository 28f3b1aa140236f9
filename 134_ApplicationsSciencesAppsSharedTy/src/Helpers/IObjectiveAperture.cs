/*
 * Inserts a named objective aperture or retracts it, with variants that also enable it; each
 * reports success as a bool.
 */
namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IObjectiveAperture
    {
        bool Insert(string apertureName);
        bool EnableAndInsert(string apertureName);
        bool Retract();

        bool EnableAndRetract();
    }
}
