/*
 * Adds a hint to the availability flag; SetHint forwards to the owned Hint, which notifies
 * HintChanged subscribers.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public class IsAvailableWithHint : IsAvailableDefault, IHintable
    {
        private Hint hint = new Hint();

        public IsAvailableWithHint()
        {
        }

        public IHint Hint
        {
            get { return hint; }
        }

        public void SetHint(string message)
        {
            hint.SetHint(message);
        }
    }
}
