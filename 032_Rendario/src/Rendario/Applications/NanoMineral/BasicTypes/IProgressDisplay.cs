namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// Shows the progress of a long operation.
    /// </summary>
    public interface IProgressDisplay
    {
        /// <summary>
        /// Shows the step that is running now.
        /// </summary>
        void SetProgressState(object progressState);
    }
}
