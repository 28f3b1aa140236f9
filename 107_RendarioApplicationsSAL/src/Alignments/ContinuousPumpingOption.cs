/*
 * Keeps a local on/off flag for continuous pumping. Enable and Disable set IsActive and then raise
 * StateChanged with the new value, even when the state is already the same.
 */
namespace Rendario.Applications.SAL.Alignments
{
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using System;
    using System.Runtime.CompilerServices;

    public class ContinuousPumpingOption : ObjectModelObject, IContinuousPumping, IIsAvailable
    {
        public ContinuousPumpingOption(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public event EventHandler<EventArgs<bool>> StateChanged;

        public bool IsActive { get; private set; }

        public void Enable()
        {
            IsActive = true;
            // The null-conditional call skips raising the event when nothing has subscribed.
            StateChanged?.Invoke(this, new EventArgs<bool>(true));
        }

        public void Disable()
        {
            IsActive = false;
            StateChanged?.Invoke(this, new EventArgs<bool>(false));
        }
    }
}
