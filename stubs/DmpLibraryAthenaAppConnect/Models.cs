// Stand-in for the DMP App Connect library's Models: the Selection its dataset selection window returns, the DMP
// activity path the user chose, by id and name.
namespace DmpLibraryAthenaAppConnect
{
    public static class Models
    {
        public class Selection
        {
            public string ProjectId { get; set; }
            public string ProjectName { get; set; }
            public string ExperimentId { get; set; }
            public string ExperimentName { get; set; }
            public string WorkflowId { get; set; }
            public string WorkflowName { get; set; }
            public string WorkstepId { get; set; }
            public string WorkstepName { get; set; }
            public string DatasetId { get; set; }
            public string DatasetName { get; set; }
        }
    }
}
