// Stand-in for System.Windows.Interactivity.TriggerAction<T> (Blend SDK): a trigger action typed to the kind of
// element it attaches to.
namespace System.Windows.Interactivity
{
    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}
