/*
 * Maps the instrument's scan mode enumeration to SAL's ScanMode and back. Instrument value, target
 * and controllable notifications become events carrying SAL values. The two converters mirror each
 * other over the same seven modes, so a mode added on one side must also be added to the other, or
 * conversion throws.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamScanMode : ObjectModelObject
    {
        public OMObjectBeamScanMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Any instrument mode without a case here throws SALBeamsException naming that mode.
        /// </summary>
        static ScanMode ConvertToScanMode(xTInstrument.enScanMode instrumentScanMode)
        {
            switch (instrumentScanMode)
            {
                case xTInstrument.enScanMode.ENUMScanMode_Frame:
                    return ScanMode.FullFrame;
                case xTInstrument.enScanMode.ENUMScanMode_Spot:
                    return ScanMode.Spot;
                case xTInstrument.enScanMode.ENUMScanMode_Line:
                    return ScanMode.Line;
                // The instrument's HorizontalLineLine member maps to SAL HorizontalLine.
                case xTInstrument.enScanMode.ENUMScanMode_HorizontalLineLine:
                    return ScanMode.HorizontalLine;
                case xTInstrument.enScanMode.enClipped:
                    return ScanMode.Clipped;
                case xTInstrument.enScanMode.enStitching:
                    return ScanMode.Stitching;
                case xTInstrument.enScanMode.enLineX:
                    return ScanMode.LineX;
                default:
                    throw new SALBeamsException(string.Format("Unsupported scanmode '{0}'", instrumentScanMode.ToString()));
            }
        }

        /// <summary>
        /// Inverse of ConvertToScanMode: for each of the seven modes, a round trip through both
        /// converters returns the starting value.
        /// </summary>
        static xTInstrument.enScanMode ConvertToInstrumentScanMode(ScanMode scanMode)
        {
            switch (scanMode)
            {
                case ScanMode.FullFrame:
                    return xTInstrument.enScanMode.ENUMScanMode_Frame;
                case ScanMode.Spot:
                    return xTInstrument.enScanMode.ENUMScanMode_Spot;
                case ScanMode.Line:
                    return xTInstrument.enScanMode.ENUMScanMode_Line;
                case ScanMode.HorizontalLine:
                    return xTInstrument.enScanMode.ENUMScanMode_HorizontalLineLine;
                case ScanMode.Clipped:
                    return xTInstrument.enScanMode.enClipped;
                case ScanMode.Stitching:
                    return xTInstrument.enScanMode.enStitching;
                case ScanMode.LineX:
                    return xTInstrument.enScanMode.enLineX;
                default:
                    throw new SALBeamsException(string.Format("Unsupported scanmode '{0}'", scanMode.ToString()));
            }
        }

        /// <summary>
        /// Private event, so only code in this class can subscribe.
        /// </summary>
        event EventHandler<Rendario.EventArgs<bool>> controllableChanged;
        public event EventHandler<Rendario.EventArgs<ScanMode>> actualValueChanged;
        public event EventHandler<Rendario.EventArgs<ScanMode>> targetValueChanged;

        void ObjectModelBeamScanMode_OnValueChanged(xTInstrument.enScanMode mode)
        {
            // Copied to a local before the null test so the test and the call use the same
            // delegate.
            EventHandler<Rendario.EventArgs<ScanMode>> h = actualValueChanged;
            if (h != null)
            {
                // Conversion runs only when someone listens; an unmapped mode then throws out of
                // this handler instead of raising the event.
                h(this, new Rendario.EventArgs<ScanMode>(ConvertToScanMode(mode)));
            }
        }

        void ObjectModelBeamScanMode_OnTargetValueChanged(xTInstrument.enScanMode mode)
        {
            EventHandler<Rendario.EventArgs<ScanMode>> h = targetValueChanged;
            if (h != null)
            {
                h(this, new Rendario.EventArgs<ScanMode>(ConvertToScanMode(mode)));
            }
        }

        /// <summary>
        /// Passes the controllable flag on with no conversion.
        /// </summary>
        void ObjectModelBeamScanMode_OnControllableChanged(bool controllable)
        {
            EventHandler<Rendario.EventArgs<bool>> h = controllableChanged;
            if (h != null)
            {
                h(this, new Rendario.EventArgs<bool>(controllable));
            }
        }
    }
}
