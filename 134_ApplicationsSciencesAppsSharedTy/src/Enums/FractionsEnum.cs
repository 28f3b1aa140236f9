namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// The available choices for how frames are split into fractions. Callers name a choice under several names:
    /// each other name shares its choice's value.
    /// </summary>
    public enum FractionsEnum
    {
        Manual,
        Auto,
        No,
        Maximum,
        Eer,
        LinearContinuous,
        CountedIntegrated,
        CountedContinuous,
        LinearIntegrated,
        Off = No,
        None = No,
        Fractions = Manual,
        OptimalDose = Auto,
        AllFrames = Maximum,
        Frames = Maximum,
        All32Frames = LinearContinuous
    }
}
