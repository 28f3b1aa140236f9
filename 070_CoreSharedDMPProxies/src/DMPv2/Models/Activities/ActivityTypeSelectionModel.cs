namespace Core.Shared.DMPProxies.DMPv2.Models.Activities
{
    /// <summary>
    /// Selects the type of a new activity by its name.
    /// </summary>
    public class ActivityTypeSelectionModel
    {
        public string Name { get; }

        public ActivityTypeSelectionModel(string name)
        {
            Name = name;
        }
    }
}
