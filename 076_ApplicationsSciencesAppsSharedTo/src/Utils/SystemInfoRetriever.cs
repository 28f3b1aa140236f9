/*
 * Runs a WMI query over every property of a class; for example, "Win32_Processor" becomes "SELECT
 * * FROM Win32_Processor".
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;

using System.Management;

public static class SystemInfoRetriever
{
    public static ManagementObjectCollection GetInformation(string query)
    {
        var searcher = new ManagementObjectSearcher("SELECT * FROM " + query);
        return searcher.Get();
    }
}
