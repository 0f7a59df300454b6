/*
 * Decides whether an exception, or any exception nested inside it, carries the HResult held in
 * HR_ERROR_DISK_FULL.
 */
using System;

namespace Lanrovel.Implementations.Packages
{
    public static class ExceptionService
    {
        /// <summary>
        /// The constant is larger than int allows, so unchecked reinterprets its bits as the
        /// negative int that Exception.HResult reports.
        /// </summary>
        private static int HR_ERROR_DISK_FULL { get { return unchecked((int)HR_ERROR_DISK_FULL_ULONG); } }
        private const ulong HR_ERROR_DISK_FULL_ULONG = 0x80070070;

        public static bool CheckOutOfMemoryExemption(Exception e)
        {
            if (e.HResult.Equals(HR_ERROR_DISK_FULL)) { return true; }
            while (e.InnerException != null)
            {
                e = e.InnerException;
                if (e.HResult.Equals(HR_ERROR_DISK_FULL)) { return true; }
            }
            return false;
        }
    }
}
