// Stand-in for Microsoft.Xaml.Behaviors.Behavior<T> (the package is not served here): a behavior
// typed to the kind of element it attaches to.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}
