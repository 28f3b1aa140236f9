/*
 * Declares a start that reports success as a bool, and a stop.
 */
namespace Core.Shared.Utilities.Interfaces.Services
{
    public interface IStartStop
    {
        bool Start();

        void Stop();
    }
}
