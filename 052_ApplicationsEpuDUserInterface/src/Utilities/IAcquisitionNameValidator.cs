namespace Applications.EpuD.UserInterface.Utilities
{
    /// <summary>
    ///     Checks the name of an acquisition, when <paramref name="preCondition" /> asks for it.
    /// </summary>
    public interface IAcquisitionNameValidator
    {
        bool Validate(bool preCondition, string value, out string error);
    }
}
