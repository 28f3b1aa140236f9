// Stand-in for TriggerAction<T> of the Blend SDK's System.Windows.Interactivity (not served here): an action that a
// trigger on an element of type T runs with the trigger's parameter.
namespace System.Windows.Interactivity
{
    public abstract class TriggerAction<T> : DependencyObject where T : DependencyObject
    {
        protected abstract void Invoke(object parameter);
    }
}
