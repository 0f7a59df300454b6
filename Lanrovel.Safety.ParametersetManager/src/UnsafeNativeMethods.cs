using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Lanrovel.Safety.ParametersetManager
{
    /// <summary>
    /// The Unsafe native methods.
    /// </summary>
    internal class UnsafeNativeMethods
    {
        /// <summary>
        /// The create file.
        /// </summary>
        /// <param name="fileName">
        /// The file name
        /// </param>
        /// <param name="desiredAccess">
        /// The desired access.
        /// </param>
        /// <param name="shareMode">
        /// The share mode.
        /// </param>
        /// <param name="securityAttributes">
        /// The security attributes.
        /// </param>
        /// <param name="creationDisposition">
        /// The creation disposition.
        /// </param>
        /// <param name="flagsAndAttributes">
        /// The flags and attributes.
        /// </param>
        /// <param name="hTemplateFile">
        /// The template file
        /// </param>
        /// <returns>
        /// The <see cref="SafeFileHandle"/>.
        /// </returns>
        [DllImport(
            "kernel32.dll",
            SetLastError = true,
            CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        private static extern SafeFileHandle CreateFile(
            [MarshalAs(UnmanagedType.LPWStr)]string fileName,
            uint desiredAccess,
            uint shareMode,
            IntPtr securityAttributes,
            uint creationDisposition,
            uint flagsAndAttributes,
            IntPtr hTemplateFile);

        /// <summary>
        /// The read file.
        /// </summary>
        /// <param name="handle">
        /// The handle.
        /// </param>
        /// <param name="buff">
        /// The buff.
        /// </param>
        /// <param name="noOfBytesToRead">
        /// The no of bytes to read.
        /// </param>
        /// <param name="noOfActualBytesRead">
        /// The no of actual bytes read.
        /// </param>
        /// <param name="lpOverLapped">
        /// The lp over lapped.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [DllImport(
            "kernel32.dll",
            SetLastError = true,
            CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int ReadFile(
            SafeFileHandle handle,
            IntPtr buff,
            int noOfBytesToRead,
            ref int noOfActualBytesRead,
            NativeOverlapped* lpOverLapped);

        /// <summary>
        /// The read all bytes.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The <see cref="byte"/>.
        /// </returns>
        public static unsafe byte[] ReadAllBytes(string filePath)
        {
            // Returns null when the file cannot be opened, the buffer cannot be allocated or the
            // read fails.
            byte[] byteData = null;
            // OPEN_EXISTING never creates a missing file. FILE_SHARE_READ lets other handles read
            // but not write while this one is open.
            using (var handle = CreateFile(
                filePath,
                2147483648u /*GENERIC_READ*/,
                1u /*FILE_SHARE_READ*/,
                IntPtr.Zero,
                3u /*OPEN_EXISTING*/,
                128u /*FILE_ATTRIBUTE_NORMAL*/,
                IntPtr.Zero))
            {
                if (!handle.IsInvalid)
                {
                    int noOfBytesRead = 0;
                    IntPtr pageMem;
                    try
                    {
                        // One 4096-byte buffer, reused by repeated ReadFile calls until the end
                        // of the file.
                        pageMem = Marshal.AllocHGlobal(4096);
                    }
                    catch (OutOfMemoryException)
                    {
                        return null;
                    }

                    // The null overlapped pointer makes this a synchronous read. Only a return of
                    // 1 fills byteData. An empty file gives a zero-length array, not null.
                    using (var stream = new MemoryStream())
                    {
                        int readResult;
                        while ((readResult = ReadFile(handle, pageMem, 4096, ref noOfBytesRead, null)) == 1 && noOfBytesRead > 0)
                        {
                            var chunk = new byte[noOfBytesRead];
                            Marshal.Copy(pageMem, chunk, 0, noOfBytesRead);
                            stream.Write(chunk, 0, noOfBytesRead);
                        }

                        if (readResult == 1)
                        {
                            byteData = stream.ToArray();
                        }
                    }

                    // Reached on both outcomes of the read, so the unmanaged buffer is released
                    // whether or not data was copied.
                    Marshal.FreeHGlobal(pageMem);
                }
            }

            return byteData;
        }
    }
}
