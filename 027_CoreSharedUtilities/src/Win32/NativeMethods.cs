/*
 * Wraps two Windows API calls, one for disk free space and one for the network path behind a
 * mapped drive, and returns their outcomes as Result values instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.FileAndDisk;

namespace Core.Shared.Utilities.Win32
{
    public static class NativeMethods
    {
        #region Disk

        /// <summary>
        /// SetLastError = true is what lets Marshal.GetLastWin32Error below return this call's
        /// error code.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceEx", SetLastError = true)]
        static extern bool GetDiskFreeSpaceEx(
            string path,
            out ulong freeBytesAvailable,
            out ulong totalNumberOfBytes,
            out ulong totalNumberOfFreeBytes);

        public static Result<FreeSpace> GetFreeDiskSpace(string path)
        {
            // The first out value, the bytes free to the calling user, is discarded; only the
            // volume's total bytes and total free bytes are kept.
            if (!GetDiskFreeSpaceEx(path, out var _, out var totalNumberOfBytes, out var totalNumberOfFreeBytes))
            {
                return Result.Fail<FreeSpace>($"Native Win32 call returned error code {Marshal.GetLastWin32Error()}");
            }

            return Result.Ok(new FreeSpace
            {
                Path = path,
                TotalNumberOfBytes = totalNumberOfBytes,
                TotalNumberOfFreeBytes = totalNumberOfFreeBytes
            });
        }

        #endregion

        #region Mapped Drives

        [DllImport("mpr.dll", EntryPoint = "WNetGetConnection", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern Int32 WNetGetConnection(
            [MarshalAs(UnmanagedType.LPTStr)] string localName,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
            ref Int32 length);

        public static Result<string> GetUNCForMappedDrive(string driveLetter)
        {
            // The buffer holds 512 characters, and length passes that capacity in; the API may
            // update it, but it is not read afterwards.
            var capacityOfResult = 512;
            var sb = new StringBuilder(capacityOfResult);
            var length = sb.Capacity;

            var returnCode = WNetGetConnection(driveLetter, sb, ref length);
            var uncName = sb.ToString().TrimEnd();
            // Success is judged by whether the buffer received text, not by the return code, which
            // appears only in the failure message; trailing whitespace is trimmed first.
            if (string.IsNullOrEmpty(uncName))
            {
                return Result.Fail<string>($"Native Win32 call returned error code {returnCode}");
            }

            return Result.Ok(uncName);
        }

        #endregion
    }
}
