/*
 * Reads the fixed little-endian header of a curve file once, in the constructor, into public
 * properties that CurveLc9Data then turns into display text; any field left unread keeps its
 * default value.
 */
using System;
using System.Text;
using System.IO;

namespace Lanrovel.Implementations.ApplicationData
{
    internal class CurveLcFileHandler
    {
        public UInt16 DataType { get; set; }
        public UInt32 Version { get; set; }
        public UInt32 RealSize { get; set; }
        public UInt32 Timestamp { get; set; }
        public UInt16 LicenseInfo { get; set; }
        public string SymbolicName { get; set; }

        public CurveLcFileHandler(string fileName)
        {
            this.Evaluate(fileName);
        }

        private bool Evaluate(string fileName)
        {
            if (File.Exists(fileName))
            {
                var reader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read));
                try
                {
                    // After this leading UInt16, the data type sits at offset 2, the version at 4,
                    // real size at 8, timestamp at 12, license info at 16, name length at 18 and
                    // the ASCII name at 20. A leading 0 stops reading with every property at its
                    // default.
                    var readValue = reader.ReadUInt16();
                    if (readValue == 0)
                    {
                        return false;
                    }
                    DataType = reader.ReadUInt16();
                    Version = reader.ReadUInt32();
                    RealSize = reader.ReadUInt32();
                    Timestamp = reader.ReadUInt32();
                    LicenseInfo = reader.ReadUInt16();
                    var nameLength = reader.ReadUInt16();
                    if (readValue == 0)
                    {
                        return false;
                    }
                    // The name takes nameLength minus 2 bytes, so a length of 10 reads 8 bytes.
                    SymbolicName = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(nameLength - 2));
                }
                catch (EndOfStreamException e)
                {
                    Console.WriteLine("{0} caught and ignored. Using default values.", e.GetType().Name);
                }
                finally
                {
                    reader.Close();
                }
            }
            return true;
        }
    }
}
