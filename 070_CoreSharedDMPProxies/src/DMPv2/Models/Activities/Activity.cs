/*
 * An activity is a folder with a type and a status name added.
 */
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Core.Shared.DMPProxies.DMPv2.Models.Activities
{
    public class Activity : Folder, IDMPActivity
    {
        public ActivityType Type { get; set; }
        public string Status { get; set; }
    }
}
