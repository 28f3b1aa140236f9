using System.Threading;

namespace SequencerFramework
{
    /// <summary>
    /// Any activity in a sequence: it is run with the sequence's cancellation token.
    /// </summary>
    public interface IActivity
    {
        void Execute(CancellationToken cancellationToken);
    }
}
