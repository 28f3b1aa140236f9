/*
 * Plain data holder that pairs one check result's text with its description, as shown per row in
 * the startup check list.
 */
namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Controls
{
    public class StartupCheckItem
    {
        public StartupCheckItem(string verificationType, string description)
        {
            VerificationType = verificationType;
            Description = description;
        }

        public string VerificationType { get; set; }

        public string Description { get; set; }
    }
}
