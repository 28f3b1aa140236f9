namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    /// <summary>
    /// A sample loader event: the object that raised it and its new state.
    /// </summary>
    public class SampleLoaderEventArgs<TPublisher, TState>
    {
        public SampleLoaderEventArgs(TPublisher publisher, TState state)
        {
            Publisher = publisher;
            State = state;
        }

        public TPublisher Publisher { get; }

        public TState State { get; }
    }
}
