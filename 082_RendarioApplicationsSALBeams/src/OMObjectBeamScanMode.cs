using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamScanMode : ObjectModelObject
    {
        #region Constructors/Destructor/releated methods

        public OMObjectBeamScanMode(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        #endregion

        #region Functions/Methods
        /// <summary>
        /// Maps one to one onto the application scan mode; any instrument value outside the seven
        /// listed cases throws SALBeamsException.
        /// </summary>
        static private ScanMode ConvertToScanMode(Rendario.XT.Instrument.gen.enScanMode instrumentScanMode)
        {
            ScanMode result;

            switch (instrumentScanMode)
            {
                case Rendario.XT.Instrument.gen.enScanMode.scmDiscreteNoFlyback:
                    result = ScanMode.ScmDiscreteNoFlyback;
                    break;
                case Rendario.XT.Instrument.gen.enScanMode.scmDiscreteWithFlyback:
                    result = ScanMode.ScmDiscreteWithFlyback;
                    break;
                case Rendario.XT.Instrument.gen.enScanMode.scmSlow:
                    result = ScanMode.ScmSlow;
                    break;
                case Rendario.XT.Instrument.gen.enScanMode.scmFast:
                    result = ScanMode.ScmFast;
                    break;
                case Rendario.XT.Instrument.gen.enScanMode.scmBeamleader:
                    result = ScanMode.ScmBeamleader;
                    break;
                case Rendario.XT.Instrument.gen.enScanMode.scmNotFlyback:
                    result = ScanMode.ScmNotFlyback;
                    break;
                case Rendario.XT.Instrument.gen.enScanMode.scmHighQuality:
                    result = ScanMode.ScmHighQuality;
                    break;
                // Reached for enum values added to the instrument interface but not mapped here;
                // extend both converters together.
                default:
                    // This logic is not expected to be run, but it is left here to avoid compilation errors,
                    // in the unlikely case that the API return an unexpected code by COM interop.
                    throw new SALBeamsException(string.Format("Unsupported scanmode '{0}'",
                                                               instrumentScanMode.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Inverse of ConvertToScanMode; the two switches must list the same seven modes or a round
        /// trip throws.
        /// </summary>
        static private Rendario.XT.Instrument.gen.enScanMode ConvertToInstrumentScanMode(ScanMode scanMode)
        {
            Rendario.XT.Instrument.gen.enScanMode result;

            switch (scanMode)
            {
                case ScanMode.ScmDiscreteNoFlyback:
                    result = Rendario.XT.Instrument.gen.enScanMode.scmDiscreteNoFlyback;
                    break;
                case ScanMode.ScmDiscreteWithFlyback:
                    result = Rendario.XT.Instrument.gen.enScanMode.scmDiscreteWithFlyback;
                    break;
                case ScanMode.ScmSlow:
                    result = Rendario.XT.Instrument.gen.enScanMode.scmSlow;
                    break;
                case ScanMode.ScmFast:
                    result = Rendario.XT.Instrument.gen.enScanMode.scmFast;
                    break;
                case ScanMode.ScmBeamleader:
                    result = Rendario.XT.Instrument.gen.enScanMode.scmBeamleader;
                    break;
                case ScanMode.ScmNotFlyback:
                    result = Rendario.XT.Instrument.gen.enScanMode.scmNotFlyback;
                    break;
                case ScanMode.ScmHighQuality:
                    result = Rendario.XT.Instrument.gen.enScanMode.scmHighQuality;
                    break;
                // Also reached for undefined values cast to ScanMode by a caller.
                default:
                    // This logic is not expected to be run, but it is left here to avoid compilation errors,
                    // in the unlikely case that the API return an unexpected code by COM interop.
                    throw new SALBeamsException(string.Format("Unsupported scanmode '{0}'",
                                                               scanMode.ToString()));
            }
            return result;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Beam scanmode control state has changed.
        /// </summary>
        event EventHandler<Rendario.EventArgs<bool>> controllableChanged;
        /// <summary>
        /// Current scanmode has changed.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<ScanMode>> actualValueChanged;

        /// <summary>
        /// Target scanmode has changed.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<ScanMode>> targetValueChanged;
        /// <summary>
        /// OnValueChanged proxy
        /// </summary>
        /// <param name="mode">The scanmode</param>
        private void ObjectModelBeamScanMode_OnValueChanged(Rendario.XT.Instrument.gen.enScanMode mode)
        {
            var handler = actualValueChanged;
            // Copying the delegate first avoids a race with a concurrent unsubscribe between the
            // null check and the call.
            handler?.Invoke(this, new EventArgs<ScanMode>(ConvertToScanMode(mode)));
        }
        /// <summary>
        /// OnTargetValueChanged proxy
        /// </summary>
        /// <param name="mode">The scanmode</param>
        private void ObjectModelBeamScanMode_OnTargetValueChanged(Rendario.XT.Instrument.gen.enScanMode mode)
        {
            var handler = targetValueChanged;
            // An unmapped mode raised by the instrument throws inside this event callback.
            handler?.Invoke(this, new EventArgs<ScanMode>(ConvertToScanMode(mode)));
        }
        /// <summary>
        /// OnControllableChanged proxy
        /// </summary>
        /// <param name="controllable">The control state</param>
        private void ObjectModelBeamScanMode_OnControllableChanged(bool controllable)
        {
            controllableChanged?.Invoke(this, new EventArgs<bool>(controllable));
        }
        #endregion
        /// <summary>
        /// The scan mode the instrument scans in; a target is set and waited for.
        /// </summary>
        public ScanMode ActualValue
        {
            get { return ConvertToScanMode(((Rendario.XT.Instrument.gen.IControlItemScanMode)OMObject).Value); }
        }

        public ScanMode TargetValue
        {
            set { ((Rendario.XT.Instrument.gen.IControlItemScanMode)OMObject).SetTargetValue(ConvertToInstrumentScanMode(value), Rendario.XT.Common.gen.enCallType.enCallSync); }
        }
    }
}
