/*
 * Turns server COM failures during stage operations into SAL positioning exceptions, chosen by the
 * HRESULT in ErrorCode. The six codes from 0x8211001A to 0x8211001F inclusive become
 * SALPositioningOutOfRangeException, 0x82110029 becomes SALPositioningTrackingException, and
 * anything else becomes SALPositioningException. The message is built from the hex code, not from
 * the COM message text. IsMoveAborted recognises the abort code on its own and returns false for
 * any exception that is not a COMException.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    internal static class PositioningExceptionTranslator
    {
        const uint hResultMovementOutOfUserLimits = 0x8211001A;
        const uint hResultMovementOutOfValidBoundaries = 0x8211001B;
        const uint hResultMovementOutsideSafetyBounds = 0x8211001C;
        const uint hResultMovementOutsideZTiltSafetyBoundsT = 0x8211001D;
        const uint hResultMovementOutsideZTiltSafetyBoundsZ = 0x8211001E;
        const uint hResultMovementWDErrorDistance = 0x8211001F;
        const uint hResultUseCaseHasBeenAborted = 0x82110041;
        const uint hResultTrackingError = 0x82110029;

        /// <summary>
        /// Each branch throws rather than returning. Example: ErrorCode 0x8211001C falls in the
        /// out-of-range span, while 0x82110041 fails both tests and becomes a plain
        /// SALPositioningException.
        /// </summary>
        public static SALException TranslateException(COMException ex)
        {
            var exMessage = GetComExceptionMessage(ex);

            if (IsOutOfRangeException(ex))
            {
                throw new SALPositioningOutOfRangeException(exMessage, ex);
            }

            if (IsTrackingError(ex))
            {
                throw new SALPositioningTrackingException(exMessage, ex);
            }

            throw new SALPositioningException(exMessage, ex);
        }

        public static bool IsMoveAborted(Exception ex)
        {
            if (!(ex is COMException))
            {
                return false;
            }

            return ((uint)((COMException)ex).ErrorCode == hResultUseCaseHasBeenAborted);
        }

        static bool IsTrackingError(COMException ex)
        {
            var ret = false;

            if (((uint)ex.ErrorCode).Equals(hResultTrackingError))
            {
                ret = true;
            }
            return ret;
        }

        static bool IsOutOfRangeException(COMException ex)
        {
            var ret = false;
            // Casting to uint lets a negative int HRESULT compare against the unsigned constants
            // in the range test.
            uint exCode = (uint)ex.ErrorCode;

            if ((exCode >= hResultMovementOutOfUserLimits) &&
                (exCode <= hResultMovementWDErrorDistance))
            {
                ret = true;
            }

            return ret;
        }

        static string GetComExceptionMessage(COMException ex)
        {
            // X8 formats the int's bit pattern, so an ErrorCode of 0x8211001C gives
            // "HRESULT_8211001C".
            var msg = String.Format("HRESULT_{0:X8}", ex.ErrorCode);
            
            if (msg == null)
            {
                msg = "Unspecified error";
            }

            return msg;
        }
    }
}
