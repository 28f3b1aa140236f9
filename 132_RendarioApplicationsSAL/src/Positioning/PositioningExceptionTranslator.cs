namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using System.Runtime.InteropServices;
    using Rendario.Applications.SAL.Infrastructure;
    using xTInstrument;

    /// <summary>
    /// Maps positioning HRESULTs to specific SAL exception types.
    /// </summary>
    internal static class PositioningExceptionTranslator
    {
        #region Positioning hresult exceptions

        // Movement cannot be performed, because it would exceed the user limits (absolute limitations).
        private const uint hResultMovementOutOfUserLimits = 0x8211001A;

        private const uint hResultMovementOutOfValidBoundaries = 0x8211001B; // Movement cannot be performed, because it would exceed the limits for the requested area.
        private const uint hResultMovementOutsideSafetyBounds = 0x8211001C; // Movement cannot be performed, because it would exceed the position limits required to avoid collisions under high tilt angles.
        private const uint hResultMovementOutsideZTiltSafetyBoundsT = 0x8211001D; // Movement cannot be performed, because it would exceed the position limits required to avoid collisions under high tilt angles.
        private const uint hResultMovementOutsideZTiltSafetyBoundsZ = 0x8211001E; // Movement cannot be performed, because it would exceed the position limits required to avoid collisions under high tilt angles.
        private const uint hResultMovementWDErrorDistance = 0x8211001F; // Movement cannot be performed because it would violate the minimum allowable distance to the pole piece.
        private const uint hResultUseCaseHasBeenAborted = 0x82110041;
        private const uint hResultTrackingError = 0x82110029;
        #endregion

        /// <summary>
        /// Despite the return type, every path throws and nothing is ever returned.
        /// </summary>
        public static SALException TranslateException(COMException ex)
        {
            var message = GetComExceptionMessage(ex);

            if (IsOutOfRangeException(ex))
            {
                throw new SALPositioningOutOfRangeException(message, ex);
            }
            
            if (IsTrackingError(ex))
            {
                throw new SALPositioningTrackingException(message, ex);
            }

            throw new SALPositioningException(message, ex);
        }

        public static bool IsMoveAborted(Exception ex)
        {
            if (!(ex is COMException))
            {
                return false;
            }

            return (uint)((COMException)ex).ErrorCode == hResultUseCaseHasBeenAborted;
        }

        #region Private

        /// <summary>
        /// Tracking error under high stage velocity
        /// </summary>
        /// <param name="ex">COMException</param>
        /// <returns>If is a tracking error return true</returns>
        private static bool IsTrackingError(COMException ex)
        {
            bool isEqual = false;
            if (((uint)ex.ErrorCode).Equals(hResultTrackingError))
            {
                isEqual = true;
            }

            return isEqual;
        }

        private static bool IsOutOfRangeException(COMException ex)
        {
            bool isEqual;
            uint errorCode = (uint)ex.ErrorCode;
            // Unsigned subtraction: codes below 0x8211001A wrap to large values and fail the test,
            // so exactly 0x8211001A to 0x8211001F count as out of range; for example, 0x8211001C -
            // 0x8211001A = 2.
            if ((errorCode - hResultMovementOutOfUserLimits) <= 5)
            {
                isEqual = true;
            }
            else
            {
                isEqual = false;
            }

            return isEqual;
        }

        /// <summary>
        /// Gets the com exception message.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>The message for the <see cref="COMException" />.</returns>
        private static string GetComExceptionMessage(COMException ex)
        {
            // The message carries only the hex code, such as HRESULT_8211001A, not the COM text;
            // the null fallback is never reached.
            var message = string.Format("HRESULT_{0:X8}", ex.ErrorCode);

            return message ?? "Unspecified error";
        }

        #endregion
    }
}
