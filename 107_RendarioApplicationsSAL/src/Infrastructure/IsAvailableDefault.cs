/*
 * A settable availability flag that starts true unless the constructor is given a value.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public class IsAvailableDefault : IIsAvailable
    {
        private bool available = true;

        public IsAvailableDefault()
        {
        }

        public IsAvailableDefault(bool available)
        {
            this.available = available;
        }

        public bool IsAvailable
        {
            get { return available; }
            set { available = value; }
        }
    }
}
