/*
 * Extends the wafer exchange device with an initialize action for the interior exchange system and
 * with wafer clamp control. The clamp can be extended or retracted, and its extended state can be
 * read. The initialize action is bound under the given object name. The clamp members are bound
 * under a fixed alignment path, so they do not change with objectName.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// This class represents the Interior Exchange system.
    /// </summary>
    internal class InteriorExchangeWafer : ExchangeWafer, IInteriorExchangeWafer
    {
        public InteriorExchangeWafer(ISessionInformation sessionInfo,
            string objectName) : base(sessionInfo, objectName)
        {
            this.omInitialize = new ObjectModelAction(sessionInfo,
                                                      objectName +
                                                      ".InitializeInteriorExchangeSystem");

            // Extend and retract use the constant OmPathWaferClamp, so every instance binds to the
            // same clamp actions whatever objectName it was given.
            this.omClampExtend = new ObjectModelAction(sessionInfo,
                                                      OmPathWaferClamp +
                                                      ".WaferClampActuatorExtend");

            this.omClampRetract = new ObjectModelAction(sessionInfo,
                                                      OmPathWaferClamp +
                                                      ".WaferClampActuatorRetract");

            // The extended state is read through a boolean parameter wrapper, which is exposed to
            // callers only as IActualValue<bool>.
            this.omIsClampExtended = new OMObjectIsWaferClampClosed(sessionInfo,
                                                          OmPathWaferClamp +
                                                          ".WaferClampActuatorIsExtended");
        }

        private readonly ObjectModelAction omInitialize;
        private readonly ObjectModelAction omClampExtend;
        private readonly ObjectModelAction omClampRetract;
        private readonly OMObjectIsWaferClampClosed omIsClampExtended;
        /// <summary>
        /// The constructor uses this constant even though it is declared below it. That works
        /// because it is a compile-time constant.
        /// </summary>
        private const string OmPathWaferClamp = "Instrument.Alignments.Exchange";

        public IAction Initialize
        {
            get
            {
                return this.omInitialize;
            }
        }

        public IAction Extend
        {
            get
            {
                return this.omClampExtend;
            }
        }

        public IActualValue<bool> IsExtended
        {
            get
            {
                return this.omIsClampExtended;
            }
        }

        public IAction Retract
        {
            get
            {
                return this.omClampRetract;
            }
        }
    }
}
