/*
 * Gives a localized display label for a DMP entity by testing it against five entity interfaces in
 * a fixed order.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Extensions
{
    public static class DMPEntityExtensions
    {
        public static string ToEntityType(this IDMPEntity dmpEntity)
        {
            // The first matching case wins, so an object that implements several interfaces gets
            // the earliest label. Null and other types fall through to the unknown label.
            switch (dmpEntity)
            {
                case BusinessLogic.Interfaces.Projects.IDMPProject _:
                    return Strings.string_Project;

                case BusinessLogic.Interfaces.Experiments.IDMPExperiment _:
                    return Strings.string_Experiment;

                case BusinessLogic.Interfaces.Workflows.IDMPWorkflow _:
                    return Strings.string_Workflow;

                case BusinessLogic.Interfaces.Worksteps.IDMPWorkstep _:
                    return Strings.string_Step;

                case BusinessLogic.Interfaces.Datasets.IDMPDataset _:
                    return Strings.string_Dataset;

                default:
                    return Strings.string_Unknown;
            }
        }
    }
}
