/*
 * Declares logging of a message at four severities: information, warning, error and fatal.
 */
namespace Core.Shared.Utilities.Interfaces.Logging
{
    public interface ILogMessage
    {
        void Information(string message);

        void Warning(string message);

        void Error(string message);

        void Fatal(string message);
    }
}
