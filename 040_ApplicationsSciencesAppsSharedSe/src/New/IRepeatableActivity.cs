/*
 * An activity exposing a readable and writable value of type T.
 */
namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    public interface IRepeatableActivity<T> : IActivity
    {
        T RepeatParameter
        {
            get;
            set;
        }
    }
}
