/*
 * Static helpers for a native driver interface: they map codes to indices by reflecting them
 * around 0x5FFF, copy strings, byte buffers and structures into and out of COM task memory, and
 * read typed settings from a string dictionary. Every helper that returns a new IntPtr allocates
 * with the COM task allocator, so each such block is released with FreeMemoryForPtr. JoinBuffer
 * builds its result through GetPtrForBuffer. GetConfigValue logs each outcome through the given
 * log under the DRIVER category.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using Soltano.Logger.Contracts;

namespace Soltano.Driver.Common
{
    public static class DriverHelper
    {
              public static ushort Code2Index(ushort code)
        {
            // Subtracting in int and casting wraps any code above 0x5FFF to a ushort above 0x5FFF,
            // which then yields 0; for example code 0x5FFE gives 1, code 0 gives 0x5FFF, and code
            // 0x6000 gives -1, wrapped to 0xFFFF, so 0.
            var index = (ushort) (0x5FFF - code);
            return (index <= 0x5FFF) ? index : (ushort) 0;
        }

              public static ushort Index2Code(ushort index)
        {
            // Same reflection as Code2Index, so the two undo each other within 0..0x5FFF: index 1
            // gives code 0x5FFE.
            var code = (ushort) (0x5FFF - index); //  0x5FFF = 24575
            return (code <= 0x5FFF) ? code : (ushort) 0;
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static IntPtr GetPtrFromString(string data)
        {
            // The block holds the string as null-terminated ANSI bytes; release it with
            // FreeMemoryForPtr.
            return System.Runtime.InteropServices.Marshal.StringToCoTaskMemAnsi(data);
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static string GetStringFromPtr(IntPtr data, int size)
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(data, size);
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static byte[] GetBufferFromPtr(IntPtr data, int size)
        {
            var managedArray = new byte[size];

            for (int index = 0;
                index < size;
                index++)
            {
                // size must not exceed the bytes readable at data; a size of 0 yields an empty
                // array.
                managedArray[index] = System.Runtime.InteropServices.Marshal.ReadByte(data, index);
            } // of for (int index=0; index<size; index++)

            return managedArray;
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static IntPtr GetPtrForBuffer(byte[] data, int size)
        {
            var unmanagedMemoryPointer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(size);

            for (int index = 0;
                index < size;
                index++)
            {
                // data must hold at least size elements, since every index up to size - 1 is read.
                System.Runtime.InteropServices.Marshal.WriteByte(unmanagedMemoryPointer, index, data[index]);
            } // of for (int index=0; index<size; index++)

            return unmanagedMemoryPointer;
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static IntPtr AllocDataPtr(int size)
        {
            return System.Runtime.InteropServices.Marshal.AllocCoTaskMem(size);
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static IntPtr GetPtrForStruct(object structData, int size)
        {
            if (0 == size)
            {
                // A size of 0 means the marshaled size of the structure is used instead of a size
                // given by the caller.
                size = System.Runtime.InteropServices.Marshal.SizeOf(structData);
            } // if (0 == size)

            var headerDataPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(size);

            // false because the block is freshly allocated and holds no earlier structure to
            // release.
            System.Runtime.InteropServices.Marshal.StructureToPtr(structData, headerDataPtr, false);

            return headerDataPtr;
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static IntPtr JoinBuffer(IntPtr header, int headerSize, IntPtr data, int dataLength)
        {
            if (IntPtr.Zero == header)
            {
                return IntPtr.Zero;
            }

            // Without data the header pointer itself is returned rather than a new block, so the
            // caller then owns only that one block.
            if (IntPtr.Zero == data)
            {
                return header;
            }

            // Both sources go through one managed array into a new block: headerSize 8 and
            // dataLength 4 give a 12-byte block with data at offset 8, and neither input block is
            // released here.
            var managedBuffer = new byte[headerSize + dataLength];

            System.Runtime.InteropServices.Marshal.Copy(header, managedBuffer, 0, headerSize);
            System.Runtime.InteropServices.Marshal.Copy(data, managedBuffer, headerSize, dataLength);

            return GetPtrForBuffer(managedBuffer, headerSize + dataLength);
        }

              [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static void FreeMemoryForPtr(IntPtr data)
        {
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(data);
            return;
        }

              public static object GetConfigValue(IDictionary<string, string> configData, string name,
                                            object defaultValue, Type type, ISoltanoLog log, LogCat logMask)
        {
            if (false == configData.ContainsKey(name))
            {
                log.Abort("not found", name, defaultValue, logMask, LogCat.DRIVER);
                // Only this path converts the default to type; the other fallbacks return
                // defaultValue as given.
                return Convert.ChangeType(defaultValue, type);
            }

            try
            {
                switch (type.FullName)
                {
                    case "System.Int32":
                        // The string is parsed once for logging and again for the result, so a
                        // malformed or out-of-range value throws before anything is logged and is
                        // handled by the catch.
                        log.Neop(name, Convert.ToInt32(configData[name], CultureInfo.InvariantCulture), logMask, LogCat.DRIVER);
#pragma warning disable S2184 // cast narrows math. result of operation
                        return (int) Convert.ToInt32(configData[name], CultureInfo.InvariantCulture);
#pragma warning restore S2184

                    case "System.UInt32":
                        log.Neop(name, Convert.ToUInt32(configData[name], CultureInfo.InvariantCulture), logMask, LogCat.DRIVER);
                        return Convert.ToUInt32(configData[name], CultureInfo.InvariantCulture);

                    case "System.String":
                        log.Neop(name, configData[name], logMask, LogCat.DRIVER);
                        return configData[name];

                    default:
                        log.Abort("type", name, defaultValue, type.FullName, logMask, LogCat.DRIVER);
                        return defaultValue;
                } // of switch (type.FullName)
            }
            catch (Exception exception)
            {
                log.Catch("ABORT", name, defaultValue, exception.ToString(), logMask, LogCat.DRIVER);
                return defaultValue;
            }
        }
    }
}
