namespace MLWS.Models
{
    /// <summary>
    /// One evaluation result, as the server returns it.
    /// </summary>
    public class EvalDnnItem
    {
    }
}
