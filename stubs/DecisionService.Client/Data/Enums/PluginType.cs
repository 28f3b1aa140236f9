// Stand-in for the decision service client library's PluginType enumeration (the members its callers name).
namespace DecisionService.Data.Enums
{
    public enum PluginType
    {
        Microscope
    }
}
