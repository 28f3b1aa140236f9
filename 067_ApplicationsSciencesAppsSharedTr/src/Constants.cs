using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    internal static class Constants
    {
        /// <summary>
        /// The failure message of a provider that has been disposed.
        /// </summary>
        public const string Disposed = "The traffic light provider has been disposed.";

        /// <summary>
        /// A recovery that has already ended well.
        /// </summary>
        public static readonly Task<Result> CompletedResultTask = Task.FromResult(Result.Ok());
    }
}
