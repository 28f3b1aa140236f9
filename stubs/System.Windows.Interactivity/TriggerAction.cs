// Stand-in for System.Windows.Interactivity.TriggerAction (Blend SDK): an action that a trigger invokes on the
// element it is attached to.
namespace System.Windows.Interactivity
{
    public abstract class TriggerAction : DependencyObject
    {
        protected DependencyObject AssociatedObject { get; private set; }

        /// <summary>Attaches the action to its element.</summary>
        public void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
        }

        /// <summary>Invokes the action with the trigger's parameter.</summary>
        public void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);
    }
}
