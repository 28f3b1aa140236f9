namespace Rendario.Applications.NanoMineral.BasicTypes.Report
{
    /// <summary>
    /// A grey threshold being edited: the value shown and the value saved.
    /// </summary>
    public class BseThreshold
    {
        public int CurrentValue { get; set; }
        public int SavedValue { get; set; }
    }
}
