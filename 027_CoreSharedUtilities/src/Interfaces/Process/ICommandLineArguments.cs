/*
 * Declares typed lookup of named command-line arguments with a default, setting of values, and the
 * remaining arguments.
 */
namespace Core.Shared.Utilities.Interfaces.Process
{
    public interface ICommandLineArguments
    {
        string[] OtherArguments { get; }

        T GetArgumentValue<T>(string argumentName, T defaultValue);

        void SetArgumentValue(string argumentName, string value);
    }
}
