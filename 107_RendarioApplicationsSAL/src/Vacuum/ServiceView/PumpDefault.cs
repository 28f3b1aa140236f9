/*
 * Base service view pump whose on/off reading is a boolean actual value; the field is protected so
 * subclasses such as Tmp reuse it.
 */
namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    using Rendario.Applications.SAL.Infrastructure;

    public class PumpDefault : ServiceViewElement, IVacuumPump
    {
        protected ActualValueDefault<bool> actualValue;
        public PumpDefault(string name)
            : base(name)
        {

            actualValue = new ActualValueDefault<bool>();
        }

        public IActualValue<bool> IsOn
        {
            get { return actualValue; }
        }
    }
}
