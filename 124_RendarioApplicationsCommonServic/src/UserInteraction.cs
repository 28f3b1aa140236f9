/*
 * Both public methods defer to EnsureMode, which reads the column's mode and writes a changed mode
 * back only when it differs. It returns true when the column already was or was put in the
 * requested mode, and false when any step throws, after reporting the error.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Puts the column in the operating mode that an action needs before the action runs, and tells
    /// the user when it cannot.
    /// </summary>
    public static class UserInteraction
    {
        public static bool EnsureTemMode(IStatusUpdateService statusUpdateService)
        {
            return EnsureMode(ColumnOperatingMode.TEM, statusUpdateService);
        }

        public static bool EnsureStemMode(IStatusUpdateService statusUpdateService)
        {
            return EnsureMode(ColumnOperatingMode.STEM, statusUpdateService);
        }

        private static bool EnsureMode(ColumnOperatingMode mode, IStatusUpdateService statusUpdateService)
        {
            try
            {
                var column = OmpFactory.Instrument.Column;
                var current = column.Mode;
                if (current.ColumnOperatingMode != mode)
                {
                    // clearStatus is true, so this text is posted once and is gone from the next
                    // post.
                    statusUpdateService?.ReportStatus(true, $"Switching the microscope to {mode} mode..");
                    current.ColumnOperatingMode = mode;
                    // The edited mode is assigned back to column.Mode rather than only changed on
                    // the read copy.
                    column.Mode = current;
                }

                return true;
            }
            catch (Exception e)
            {
                statusUpdateService?.ReportError($"Could not switch the microscope to {mode} mode: {e.Message}", null, true);
                return false;
            }
        }
    }
}
