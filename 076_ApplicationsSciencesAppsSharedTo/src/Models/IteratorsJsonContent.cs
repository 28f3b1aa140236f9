namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;

/// <summary>
/// One simulation image list and its folder, as saved in a selected folders file.
/// </summary>
public class IteratorsJsonContent
{
    public string Iterator { get; set; }

    public string Location { get; set; }
}
