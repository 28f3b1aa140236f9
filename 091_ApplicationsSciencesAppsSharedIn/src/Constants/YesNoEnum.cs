/*
 * A two-valued choice in which Yes is 0 and No is 1.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Constants
{
    public enum YesNoEnum
    {
        Yes,
        No
    }
}
