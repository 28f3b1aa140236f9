namespace SequencerFramework
{
    /// <summary>
    /// An activity of a repeated sub-sequence that receives the current loop item.
    /// </summary>
    public interface IRepeatableActivity<T> : IActivity
    {
        T RepeatParameter { get; set; }
    }
}
