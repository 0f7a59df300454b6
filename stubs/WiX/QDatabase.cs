// Stand-in for the WiX Windows Installer database classes (Microsoft.Deployment.WindowsInstaller
// and its .Linq query layer), as the package import strategies (part 130) use them to read an
// MSI file's Property table. Windows Installer itself is not here, so the table is read straight
// from the MSI file: a compound file (read with the served OpenMcdf package) whose streams hold
// the string pool and the column-wise table rows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OpenMcdf;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum DatabaseOpenMode { ReadOnly = 0 }
}

namespace Microsoft.Deployment.WindowsInstaller.Linq
{
    using Microsoft.Deployment.WindowsInstaller;

    /// <summary>A row of the Property table.</summary>
    public class PropertyRecord
    {
        public string Property { get; internal set; }
        public string Value { get; internal set; }
    }

    /// <summary>An MSI database opened for reading.</summary>
    public class QDatabase : IDisposable
    {
        private const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz._";
        private readonly RootStorage storage;
        private List<string> strings;
        private int stringRefSize = 2;

        public QDatabase(string filePath, DatabaseOpenMode mode)
        {
            storage = RootStorage.OpenRead(filePath);
        }

        /// <summary>The Property table's rows.</summary>
        public IEnumerable<PropertyRecord> Properties
        {
            get
            {
                var rows = ReadStringTable("Property", 2);
                foreach (var row in rows) yield return new PropertyRecord { Property = row[0], Value = row[1] };
            }
        }

        /// <summary>Reads a table whose columns all hold strings; the rows are stored column after column.</summary>
        private List<string[]> ReadStringTable(string table, int columns)
        {
            LoadStrings();
            byte[] data = ReadStream(table);
            var rows = new List<string[]>();
            if (data == null) return rows;
            int count = data.Length / (columns * stringRefSize);
            for (int row = 0; row < count; row++)
            {
                var values = new string[columns];
                for (int column = 0; column < columns; column++)
                    values[column] = LookUp(ReadRef(data, (column * count + row) * stringRefSize));
                rows.Add(values);
            }
            return rows;
        }

        private int ReadRef(byte[] data, int offset)
        {
            int value = data[offset] | (data[offset + 1] << 8);
            if (stringRefSize == 3) value |= data[offset + 2] << 16;
            return value;
        }

        private string LookUp(int id)
        {
            return id > 0 && id < strings.Count ? strings[id] : null;
        }

        /// <summary>
        /// The string pool: a header (code page, and the flag for 3-byte references), then a
        /// length and reference count per string; a zero length with references means the length
        /// follows in the next entry. The texts lie end to end in the string data stream.
        /// </summary>
        private void LoadStrings()
        {
            if (strings != null) return;
            strings = new List<string> { null };
            byte[] pool = ReadStream("_StringPool") ?? new byte[4];
            byte[] text = ReadStream("_StringData") ?? new byte[0];
            uint header = BitConverter.ToUInt32(pool, 0);
            if ((header & 0x80000000) != 0) stringRefSize = 3;
            Encoding encoding = GetEncoding((int)(header & 0x7FFFFFFF));

            int position = 0;
            for (int entry = 4; entry + 4 <= pool.Length; entry += 4)
            {
                int length = BitConverter.ToUInt16(pool, entry);
                int references = BitConverter.ToUInt16(pool, entry + 2);
                if (length == 0 && references != 0 && entry + 8 <= pool.Length)
                {
                    entry += 4;
                    length = (int)BitConverter.ToUInt32(pool, entry);
                }
                length = Math.Min(length, text.Length - position);
                strings.Add(encoding.GetString(text, position, length));
                position += length;
            }
        }

        private static Encoding GetEncoding(int codePage)
        {
            try
            {
                return codePage == 0 ? Encoding.GetEncoding(1252) : Encoding.GetEncoding(codePage);
            }
            catch (Exception)
            {
                return Encoding.GetEncoding(28591);
            }
        }

        private byte[] ReadStream(string tableName)
        {
            CfbStream stream;
            if (!storage.TryOpenStream(EncodeTableName(tableName), out stream)) return null;
            using (stream)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// A table's stream name: the table mark 0x4840, then the name with two characters of the
        /// 64-character alphabet packed into one (0x3800 + second * 64 + first) and a lone one
        /// into 0x4800 + its index.
        /// </summary>
        private static string EncodeTableName(string name)
        {
            var encoded = new StringBuilder().Append((char)0x4840);
            for (int i = 0; i < name.Length; i++)
            {
                int first = Alphabet.IndexOf(name[i]);
                if (first < 0) { encoded.Append(name[i]); continue; }
                int second = i + 1 < name.Length ? Alphabet.IndexOf(name[i + 1]) : -1;
                if (second >= 0)
                {
                    encoded.Append((char)(0x3800 + (second << 6) + first));
                    i++;
                }
                else
                {
                    encoded.Append((char)(0x4800 + first));
                }
            }
            return encoded.ToString();
        }

        public void Dispose()
        {
            storage.Dispose();
        }
    }
}
