// Stand-in for IFeedbackSource of the outside Rendario.Applications.Common.Tasks library: a task that posts errors, messages and notifications.
namespace Rendario.Applications.Common.Tasks
{
    public interface IFeedbackSource
    {
    }
}
