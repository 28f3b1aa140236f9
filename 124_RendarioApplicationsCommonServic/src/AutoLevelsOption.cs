namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// How the histogram levels follow a newly set image.
    /// </summary>
    public enum AutoLevelsOption
    {
        /// <summary>
        /// The levels stay as they are.
        /// </summary>
        None
    }
}
