namespace Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering
{
    /// <summary>
    /// Shows the progress of a long operation.
    /// </summary>
    public interface IProgressDisplay
    {
    }
}
