using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    /// <summary>
    /// Ion getter pump. It starts with a pressure of 1e-6 in Pressure units and is off by default.
    /// </summary>
    public class Igp : PumpDefault, IVacuumIgp
    {
        protected ActualValueDefault<Pressure> pressure;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="name"></param>
        public Igp(string name)
            : base(name)
        {
            pressure = new ActualValueDefault<Pressure>();
            pressure.SetValue(new Pressure(1e-6));
        }

        /// <summary>
        /// Gets or sets the <see cref="Pressure"/> of the igp.
        /// </summary>
        public IActualValue<Pressure> Pressure
        {
            get { return pressure; }
        }
    }
}
