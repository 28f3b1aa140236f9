// Stand-in for the decision service client library's DecisionServiceConfiguration: the smart plug-ins it runs.
using System;
using System.Collections.Generic;

namespace DecisionService.Data.Models
{
    public class DecisionServiceConfiguration
    {
        public Guid Id { get; set; }
        public List<SmartPluginConfiguration> SmartPluginConfigurations { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
