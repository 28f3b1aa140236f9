/*
 * EFEM exchange device that exposes a chamber-actions object and an EFEM state object created for
 * the session. The start notification of the chamber-actions object is
 * CanPerformProcessOperations. Name, state and availability come from ExchangeDevice.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class EFEMExchangeDevice : ExchangeDevice, IEFEMExchangeDevice
    {
        #region constructor

        public EFEMExchangeDevice(ISessionInformation sessionInfo)
        {
            // The chamber-actions object receives this instance's method as its start
            // notification, so the device must build it before anything can start it.
            _canPerformChamberActions = new CanPerformChamberActions(CanPerformProcessOperations);
            EfemState = SalLogger.Create<EFEMState, IEFEMState>(sessionInfo, nameof(EFEMExchangeDevice));
        }

        #endregion
        
        #region methods

        /// <summary>
        /// Should be called when EFEM confirms a process state change
        /// <para>Check for preConditions to perform a process step operation</para>
        /// </summary>
        internal void CanPerformProcessOperations()
        {
            SalLogger.Log($"{nameof(CanPerformProcessOperations)}");
            // Blocks the calling thread for 2000 ms between the two log lines, so the caller waits
            // two seconds before the completion message is written.
            System.Threading.Thread.Sleep(2000);
            SalLogger.Log($"{nameof(CanPerformProcessOperations)} complete - Returning Can perform operations.");
        }

        #endregion
        #region Properties

        private readonly CanPerformChamberActions _canPerformChamberActions;
        /// <summary>
        /// The field's type already implements the interface, so the cast returns the same object.
        /// </summary>
        public ICanPerformChamberActions CanPerformChamberActions => _canPerformChamberActions as ICanPerformChamberActions;        
        public IEFEMState EfemState { get; }
        public IHint Hint { get; } 

        #endregion
    }
}
