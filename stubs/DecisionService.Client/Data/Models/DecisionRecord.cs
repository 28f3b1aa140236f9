// Stand-in for the decision service client library's DecisionRecord: one decision made for an area.
using System;
using DecisionService.Data.Enums;

namespace DecisionService.Data.Models
{
    public class DecisionRecord
    {
        public DecisionType DecisionType { get; set; }
        public string DecisionValue { get; set; }
        public string DecidedBy { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
