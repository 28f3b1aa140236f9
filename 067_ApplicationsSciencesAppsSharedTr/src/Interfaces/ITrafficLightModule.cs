/*
 * Declares a Prism module contract that exposes availability, a traffic-light service, a way to
 * connect that service and an asynchronous app-strategy step.
 */
using System.Threading.Tasks;
using Prism.Modularity;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces
{
    public interface ITrafficLightModule : IModule
    {
        bool Available { get; }

        ITrafficLightService Service { get; }

        void ConnectService();

        Task<Result> ApplyAppStrategyAsync();
    }
}
