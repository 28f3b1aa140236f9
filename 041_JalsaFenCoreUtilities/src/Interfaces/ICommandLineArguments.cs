namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// Named values and the remaining arguments of a command line.
    /// </summary>
    public interface ICommandLineArguments
    {
        string[] OtherArguments { get; }

        T GetArgumentValue<T>(string argumentName, T defaultValue);
    }
}
