// Stand-in for the decision service client library's SmartPluginConfiguration.
namespace DecisionService.Data.Models
{
    public class SmartPluginConfiguration
    {
        public string PluginName { get; set; }
        public bool CustomPluginSelection { get; set; }
    }
}
