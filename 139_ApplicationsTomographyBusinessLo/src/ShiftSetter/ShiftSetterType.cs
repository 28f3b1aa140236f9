namespace Applications.Tomography.BusinessLogic.ShiftSetter
{
    /// <summary>
    /// How a reference shift is made: by the stage, by image shift at once, or by image shift applied later.
    /// </summary>
    public enum ShiftSetterType
    {
        StageMove,
        ImageShift,
        ScheduledImageShift
    }
}
