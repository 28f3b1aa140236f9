namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Wafer is in the upper slot if not present.
    /// </summary>
    internal class SenseWaferUpperSlot : SenseWaferElement, ISenseWaferUpperSlot
    {
        /// <summary>
        /// Adds nothing to the base conversion; the type exists so the upper slot sensor has its
        /// own interface.
        /// </summary>
        public SenseWaferUpperSlot(Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
