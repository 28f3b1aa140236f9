using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Provides some translation from COMException to pod exceptions and methods
    /// for checking whether the exception represents specific error cases.
    /// </summary>
    internal static class PositioningExceptionTranslator
    {
        /// <summary>
        /// ErrorCode is an int, so it is cast to uint for comparison with these HRESULT values.
        /// </summary>
        const uint hResultMovementOutOfUserLimits = 0x8211001A;
        const uint hResultMovementOutOfValidBoundaries = 0x8211001B;
        const uint hResultMovementOutsideSafetyBounds = 0x8211001C;
        const uint hResultMovementOutsideZTiltSafetyBoundsT = 0x8211001D;
        const uint hResultMovementOutsideZTiltSafetyBoundsZ = 0x8211001E;
        const uint hResultMovementWDErrorDistance = 0x8211001F;
        const uint hResultUseCaseHasBeenAborted = 0x82110041;
        const uint hResultTrackingError = 0x82110029;

        /// <summary>
        /// Translates the given exception ( <paramref name="ex"/> ) to a related sal-exception. 
        /// Has to be called within a catch-block, thus the method always throws an sal-exception.
        /// </summary>
        public static SALException TranslateException(COMException ex)
        {
            // The message carries only the HRESULT as eight hex digits, for example
            // HRESULT_8211001A.
            string message = GetComExceptionMessage(ex);

            // Out-of-range is checked first, then tracking; any other code becomes the general
            // positioning exception.
            if (IsOutOfRangeException(ex))
            {
                throw new SALPositioningOutOfRangeException(message, ex);
            }
            else if (IsTrackingError(ex))
            {
                throw new SALPositioningTrackingException(message, ex);
            }
            else
            {
                throw new SALPositioningException(message, ex);
            }
        }

        /// <summary>
        /// Determines if the given exception ( <paramref name="ex"/> ) reports a move that hasn't been
        /// completed. 
        /// </summary>
        public static bool IsMoveAborted(System.Exception ex)
        {
            // True only for COMException with the abort code; every other exception type gives
            // false.
            return (ex is COMException && (uint)((COMException)ex).ErrorCode == hResultUseCaseHasBeenAborted);
        }

        private static bool IsTrackingError(COMException ex)
        {
            bool returnValue = false;

            if ((uint)ex.ErrorCode == hResultTrackingError)
            {
                returnValue = true;
            }

            return returnValue;
        }

        private static bool IsOutOfRangeException(COMException ex)
        {
            bool returnValue;

            uint hResult = (uint)ex.ErrorCode;

            // These six codes all map to SALPositioningOutOfRangeException.
            if (hResult == hResultMovementOutOfUserLimits ||
                hResult == hResultMovementOutOfValidBoundaries ||
                hResult == hResultMovementOutsideSafetyBounds ||
                hResult == hResultMovementOutsideZTiltSafetyBoundsT ||
                hResult == hResultMovementOutsideZTiltSafetyBoundsZ ||
                hResult == hResultMovementWDErrorDistance
                )
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        private static string GetComExceptionMessage(COMException ex)
        {
            string message = string.Format("HRESULT_{0:X8}", ex.ErrorCode);

            // string.Format never returns null, so the result is always the HRESULT text.
            if (message == null)
            {
                message = "Unspecified error";
            }

            return message;
        }
    }
}
