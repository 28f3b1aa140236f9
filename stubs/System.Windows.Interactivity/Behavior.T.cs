// Stand-in for Behavior<T> of the Blend SDK's System.Windows.Interactivity (not served here): it hands on to the
// Microsoft.Xaml.Behaviors behavior, which attaches to and detaches from its element.
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : Microsoft.Xaml.Behaviors.Behavior<T> where T : DependencyObject
    {
    }
}
