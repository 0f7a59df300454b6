/*
 * Checks that a program binary has the expected layout, keeps the whole file in memory, and
 * splices an application data block into or out of that buffer. The constructor first runs
 * Evaluate. Evaluate walks the 48-byte header, the length-prefixed sections of the extended code
 * area and the footer, recording offsets such as PosPrgSize, PosCamData and PosFooter; only if
 * that walk succeeds is the full file read into MemBuffer. InsertAppData, the public entry point,
 * calls RemoveAppData when a block already exists, writes the new block at the old block's offset
 * or at the footer, and patches the total size stored at PosPrgSize + 4. Both edit methods rely on
 * the offsets from Evaluate matching MemBuffer.
 */
namespace Lanrovel.Implementations.ApplicationData
{
    using System;
    using System.IO;
    using System.Text;

    internal class BinProgramFileHandler
    {
        /// <summary>
        /// Fields of the add-data block in the order FillAddDataHeader reads them after the block's
        /// size and name-length fields: a two-byte type, three four-byte values, a two-byte license
        /// value, then a name with its own two-byte length.
        /// </summary>
        public struct AddDataHeader
        {
            public ushort DataType;
            public uint Version;
            public uint RealSize;
            public uint Timestamp;
            public ushort LicenseInfo;
            public string SymbolicName;
        }



        /// <summary>
        /// Twelve uint32 values read back to back from offset 0, so the header spans 48 bytes; only
        /// DlAddress and PtrExtendedCode are used further, to find the extended code area.
        /// </summary>
        public struct BinHeader
        {
            public uint CmdReserve;
            public uint DlAddress;
            public uint PtrCodeInit;
            public uint FpList;
            public uint FlList;
            public uint DataSize;
            public uint RetainDataSize;
            public uint PtrExtRefTable;
            public uint MaxPous;
            public uint PtrExtendedCode;
            public uint CodeSize;
            public uint Version;
        }

        public string ProjectName;
        public string CompileTime;
        public uint CountUnits;
        public uint SizePrg;
        public string ShortProjectName;
        public uint SizeExcode;
        /// <summary>
        /// Offset where the footer sections start: right after the add-data end marker when a block
        /// is present, otherwise where the block would begin; stays 0 if Evaluate returns before
        /// reaching it, and InsertAppData then returns -1 when no block exists.
        /// </summary>
        public uint PosFooter;
        /// <summary>
        /// Offset just after the 0xFFFFFFFF marker that closes the program section; reset to 0 when
        /// the file ends exactly there.
        /// </summary>
        public uint PosTpConfig;
        /// <summary>
        /// Offset of the add-data block's four-byte size field, or 0 when no 0xABBA1072 end marker
        /// is found where the block would end.
        /// </summary>
        public uint PosCamData;
        /// <summary>
        /// Offset of the record whose second uint32 is read into SizePrg; both edit methods
        /// overwrite that value at PosPrgSize + 4 with the new buffer length.
        /// </summary>
        public uint PosPrgSize;
        /// <summary>
        /// Set only by FillAddDataHeader when the block has content; neither edit method changes it
        /// afterwards.
        /// </summary>
        public bool HasAddData;
        public bool ParseSuccess { get; internal set; }



        /// <summary>
        /// Whole file contents, loaded only when Evaluate succeeds; the edit methods check
        /// SizeMemBuffer &lt;= MemBuffer.Length before slicing and keep the two equal after each
        /// edit.
        /// </summary>
        public byte[] MemBuffer;
        public long SizeMemBuffer;
        /// <summary>
        /// Download address after the hi * 0x4000 + lo conversion; the file offset of the extended
        /// code is taken relative to it.
        /// </summary>
        public uint DlAddress;

        public uint TargetId;

        /// <summary>
        /// Evaluate opens and closes its own reader, so the file is opened a second time here to
        /// copy every byte into MemBuffer. When Evaluate fails, MemBuffer stays null, and both edit
        /// methods treat that as an error.
        /// </summary>
        public BinProgramFileHandler(string fileName)
        {
            ParseSuccess = Evaluate(fileName);
            if (ParseSuccess)
            {
                var binaryFile = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read));
                SizeMemBuffer = binaryFile.BaseStream.Length;
                MemBuffer = new byte[SizeMemBuffer];
                try
                {
                    // Replaces the array allocated above with the one ReadBytes returns; the (int)
                    // cast limits the read to files of at most int.MaxValue bytes.
                    MemBuffer = binaryFile.ReadBytes((int)SizeMemBuffer);
                }
                catch (EndOfStreamException)
                {
                }
                finally
                {
                    binaryFile.Close();
                }
            }
        }

        /// <summary>
        /// Returns true when the layout parses as far as one of its end points: a 0xFFFFFFFF value
        /// where the unit record would start, end of file right after the program-closing marker,
        /// end of file at the footer position, or the end of the memory-reservation list. Most
        /// sections begin with a length that counts its own field, so headerPos advances by that
        /// length to reach the next one. After each step, headerPos - extcodePos must not exceed
        /// SizeExcode. A short read throws EndOfStreamException, which is reported on the console
        /// and yields false.
        /// </summary>
        private bool Evaluate(string fileName)
        {
            var header = new BinHeader();
            if (File.Exists(fileName))
            {
                var binReader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read));
                try
                {
                    header.CmdReserve = binReader.ReadUInt32();					
                    header.DlAddress = binReader.ReadUInt32();
                    header.PtrCodeInit = binReader.ReadUInt32();
                    header.FpList = binReader.ReadUInt32();
                    header.FlList = binReader.ReadUInt32();
                    header.DataSize = binReader.ReadUInt32();
                    header.RetainDataSize = binReader.ReadUInt32();
                    header.PtrExtRefTable = binReader.ReadUInt32();
                    header.MaxPous = binReader.ReadUInt32();
                    header.PtrExtendedCode = binReader.ReadUInt32();
                    header.CodeSize = binReader.ReadUInt32();
                    header.Version = binReader.ReadUInt32();

                    // Packed address: the upper 16 bits count 0x4000-byte units and the lower 16
                    // bits are added as they are, e.g. raw 0x00020010 gives 2 * 0x4000 + 0x10 =
                    // 0x8010.
                    ushort lo = (ushort)header.DlAddress;
                    ushort hi = (ushort)(header.DlAddress >> 16);

                    header.DlAddress = (uint)(hi * 0x4000);
                    header.DlAddress += lo;

                    DlAddress = header.DlAddress;

                    lo = (ushort)header.PtrExtendedCode;
                    hi = (ushort)(header.PtrExtendedCode >> 16);

                    header.PtrExtendedCode = (uint)(hi * 0x4000);
                    header.PtrExtendedCode += lo;

                    // File offset of the extended code area; the unsigned comparison below rejects
                    // only an offset of exactly 0.
                    uint extcodePos = header.PtrExtendedCode - DlAddress;
                    if (0 >= extcodePos)
                    {
                        binReader.Close();
                        return false;
                    }


                    uint headerPos = extcodePos;
                    binReader.BaseStream.Position = headerPos;
                    // Length of the whole extended code area, counted from extcodePos; every later
                    // bounds check compares headerPos - extcodePos against it.
                    SizeExcode = binReader.ReadUInt32();

                    // Skips the SizeExcode field itself, so the first section starts 4 bytes into
                    // the area.
                    headerPos += 4;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        binReader.Close();
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    // The sections whose lengths land in size_ret, size_const, size_sec and
                    // size_comp are skipped without reading their contents; each length includes
                    // its own 4 bytes, e.g. a length of 12 at offset 0x100 puts the next length
                    // field at 0x10C.
                    uint size_ret = binReader.ReadUInt32();
                    headerPos += size_ret;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        binReader.Close();
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    uint size_const = binReader.ReadUInt32();
                    headerPos += size_const;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        binReader.Close();
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    uint size_sec = binReader.ReadUInt32();
                    headerPos += size_sec;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        binReader.Close();
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    uint size_comp = binReader.ReadUInt32();
                    headerPos += size_comp;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        binReader.Close();
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    // The name length is a ushort that counts its own 2 bytes, so size_name - 2
                    // bytes of ASCII follow; values below 2 are rejected before the subtraction,
                    // and trailing NUL padding is trimmed.
                    ushort size_name = binReader.ReadUInt16();
                    if (size_name < 2)
                    {
                        return false;
                    }
                    ProjectName = Encoding.ASCII.GetString(binReader.ReadBytes(size_name - 2));
                    ProjectName = ProjectName.TrimEnd('\0');
                    ShortProjectName = ProjectName;
                    // Names longer than 11 characters keep their first 11 characters plus '~',
                    // e.g. ProjectNameLong becomes ProjectName~, so the result has at most 12
                    // characters.
                    if (ShortProjectName.Length > 11)
                    {
                        ShortProjectName = ShortProjectName.Insert(11, "~");
                        ShortProjectName = ShortProjectName.Remove(12, ShortProjectName.Length - 12);
                    }


                    headerPos += size_name;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    // Same self-counting ushort length as the project name.
                    ushort size_compTime = binReader.ReadUInt16();
                    if (size_compTime < 2)
                    {
                        return false;
                    }
                    CompileTime = Encoding.ASCII.GetString(binReader.ReadBytes(size_compTime - 2));
                    // Keeps at most 14 characters, then rebuilds the string with a separator after
                    // the characters at indexes 1, 3, 7, 9 and 11: two dots, a space, then two
                    // colons. So AABBCCCCDDEEFF becomes AA.BB.CCCC DD:EE:FF, 19 characters. A
                    // shorter string gets only the separators its length reaches, including a
                    // trailing one.
                    if (CompileTime.Length >= 14)
                    {
                        CompileTime = CompileTime.Substring(0, 14);
                    }
                    String conv = "";
                    for (int i = 0; i < CompileTime.Length; i++)
                    {
                        conv += CompileTime[i].ToString();
                        switch (i)
                        {
                            case 1:
                                conv += ".";
                                break;
                            case 3:
                                conv += ".";
                                break;
                            case 7: // whitespace between date and time
                                conv += " ";
                                break;
                            case 9:
                                conv += ":";
                                break;
                            case 11:
                                conv += ":";
                                break;
                            default:
                                break;

                        }
                    }
                    CompileTime = conv;


                    headerPos += size_compTime;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    //FourCc
                    binReader.BaseStream.Position = headerPos;
                    // FourCC section, skipped by its self-counting length.
                    size_ret = binReader.ReadUInt32();
                    headerPos += size_ret;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    //FourCC value
                    binReader.BaseStream.Position = headerPos;
                    // 0xFFFFFFFF here ends the walk with success, leaving CountUnits, SizePrg and
                    // every Pos field at 0; any other value is the self-counting length of the
                    // unit record, whose second uint32 is the unit count.
                    uint fourCcValue = binReader.ReadUInt32();
                    if (fourCcValue == 0xFFFFFFFF)
                    {
                        return true;
                    }

                    //unit count
                    CountUnits = binReader.ReadUInt32();
                    if (0 > CountUnits)
                    {
                        return false;
                    }

                    headerPos += fourCcValue;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    // Recorded before the reads so the edit methods can later overwrite SizePrg at
                    // PosPrgSize + 4.
                    PosPrgSize = (uint)binReader.BaseStream.Position;
                    size_ret = binReader.ReadUInt32();
                    //program size
                    SizePrg = binReader.ReadUInt32();
                    if (0 > SizePrg)
                    {
                        return false;
                    }

                    headerPos += size_ret;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    size_comp = binReader.ReadUInt32();
                    headerPos += size_comp;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    binReader.BaseStream.Position = headerPos;
                    // The program section must be closed by 0xFFFFFFFF; any other value makes the
                    // file invalid.
                    fourCcValue = binReader.ReadUInt32();
                    if (fourCcValue != 0xFFFFFFFF)
                    {
                        return false;
                    }

                    PosTpConfig = (uint)binReader.BaseStream.Position;
                    // Seeking to the end returns the file length; if the marker is the last thing
                    // in the file, no configuration, add-data or footer follows, and PosTpConfig
                    // is cleared to 0.
                    uint fp_debug = (uint)binReader.BaseStream.Seek(0, SeekOrigin.End);
                    if (fp_debug == PosTpConfig)
                    {
                        PosTpConfig = 0;
                        return true;
                    }

                    binReader.BaseStream.Seek(PosTpConfig, SeekOrigin.Begin);
                    size_ret = binReader.ReadUInt32();

                    // headerPos still points at the marker, so its 4 bytes are added to the
                    // section length to land on the field after the section.
                    headerPos += size_ret + 4;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    //fourCC length addData
                    binReader.BaseStream.Position = headerPos;
                    // the pointer position to addData
                    PosCamData = (uint)binReader.BaseStream.Position;
                    size_comp = binReader.ReadUInt32();

                    // The add-data length counts its own field plus the payload, and a 4-byte end
                    // marker follows, so headerPos - 4 addresses that marker.
                    headerPos += size_comp + 4;
                    if (headerPos - extcodePos > SizeExcode)
                    {
                        return false;
                    }

                    //addData end marker
                    binReader.BaseStream.Position = headerPos - 4;
                    fourCcValue = binReader.ReadUInt32();
                    // Without the marker, the bytes at PosCamData are taken as the footer, so
                    // PosFooter takes that offset and PosCamData is cleared to show that no block
                    // exists.
                    if (0xABBA1072 != fourCcValue)
                    {
                        PosFooter = PosCamData;
                        PosCamData = 0;
                    }
                    else
                    {
                        binReader.BaseStream.Position = headerPos;
                        // PosFooter is captured before FillAddDataHeader moves the stream back to
                        // PosCamData; the footer read below seeks to it again.
                        PosFooter = (uint)binReader.BaseStream.Position;
                        if (!FillAddDataHeader(binReader))
                        {
                            return false;
                        }
                    }

                    /*
                    * Reading the code generator footer
                    */
                    binReader.BaseStream.Position = PosFooter;
                    try
                    {
                        // A file that ends right at the footer position counts as valid.
                        fourCcValue = binReader.ReadUInt32();
                    }
                    catch (EndOfStreamException)
                    {
                        return true;
                    }
                    //size_ret hold the number of bytes to read but want to skip the fourCC
                    if (fourCcValue < 4 || !CanRead(binReader, fourCcValue - 4L))
                    {
                        return false;
                    }
                    // Lengths below 4, or running past the end of the stream, were rejected above,
                    // so this remaining size fits the int cast; the source file and dependency
                    // sections repeat the pattern.
                    size_ret = fourCcValue - 4;
                    //compiler section
                    binReader.ReadBytes((int)size_ret);


                    //size_ret hold the number of bytes to read but want to skip the fourCC
                    fourCcValue = binReader.ReadUInt32();
                    if (fourCcValue < 4 || !CanRead(binReader, fourCcValue - 4L))
                    {
                        return false;
                    }
                    size_ret = fourCcValue - 4;
                    //source file section
                    binReader.ReadBytes((int)size_ret);

                    //size_ret hold the number of bytes to read but want to skip the fourCC
                    fourCcValue = binReader.ReadUInt32();
                    if (fourCcValue < 4 || !CanRead(binReader, fourCcValue - 4L))
                    {
                        return false;
                    }
                    size_ret = fourCcValue - 4;
                    //dependency file section
                    binReader.ReadBytes((int)size_ret);

                    // Fixed 8-byte record: its length field, then the target id.
                    fourCcValue = binReader.ReadUInt32();
                    if (8 != fourCcValue)
                    {
                        return false;
                    }

                    TargetId = binReader.ReadUInt32();



                    fourCcValue = binReader.ReadUInt32();
                    if (8 != fourCcValue)
                    {
                        return false;
                    }
                    //byte_size
                    binReader.ReadUInt32();

                    // Variable-length record of uint32 values read only to advance the stream,
                    // e.g. a length of 20 yields (20 - 4) / 4 = 4 values.
                    fourCcValue = binReader.ReadUInt32();
                    //total byte size without the fourCC, divided by the size of a uint32
                    var counts = (fourCcValue - 4) / 4;

                    for (uint i = 0; i < counts; i++)
                    {
                        binReader.ReadUInt32();
                    }



                    //zgen_model_memreserve_log
                    fourCcValue = binReader.ReadUInt32();
                    if (8 != fourCcValue)
                    {
                        return false;
                    }
                    // Number of memory-reservation entries. Each entry holds two names whose
                    // length fields do not count themselves, then an offset and a byte size, all
                    // skipped. Finishing this list is the last success point.
                    var numMemoryReservationStructs = binReader.ReadUInt32();

                    for (uint i = 0; i < numMemoryReservationStructs; i++)
                    {
                        //symbol name
                        var symbolNameSize = binReader.ReadUInt32();
                        if (!CanRead(binReader, symbolNameSize))
                        {
                            return false;
                        }
                        binReader.ReadBytes((int)symbolNameSize);

                        //module name
                        var moduleNameSize = binReader.ReadUInt32();
                        if (!CanRead(binReader, moduleNameSize))
                        {
                            return false;
                        }
                        binReader.ReadBytes((int)moduleNameSize);

                        //offset
                        binReader.ReadUInt32();

                        //byte size
                        binReader.ReadUInt32();
                    }
                }
                catch (EndOfStreamException e)
                {
                    // Only end-of-stream is caught here; other exceptions from the reads propagate
                    // to the constructor's caller.
                    Console.WriteLine("{0} caught and ignored. Using default values.", e.GetType().Name);
                    return false;
                }
                finally
                {
                    binReader.Close();
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when count bytes are still available from the current position, e.g. a 100-byte
        /// stream at position 90 allows 10 and rejects 11; negative counts fail.
        /// </summary>
        private static bool CanRead(BinaryReader reader, long count)
        {
            return count >= 0 && count <= reader.BaseStream.Length - reader.BaseStream.Position;
        }

        /// <summary>
        /// Reads the block at PosCamData into an AddDataHeader and sets HasAddData once the
        /// symbolic name has been read. A length field of exactly 4 means no payload and returns
        /// true with HasAddData still false. A zero name length or a symbolic-name length below 2
        /// makes Evaluate fail.
        /// </summary>
        private bool FillAddDataHeader(BinaryReader binReader)
        {
            var header = new AddDataHeader();
            binReader.BaseStream.Position = PosCamData;
            var size_ret = binReader.ReadUInt32();
            //size_ret hold the number of bytes to read but want to skip the fourCC
            size_ret -= 4;
            //we have no addData content
            if (size_ret == 0)
            {
                return true;
            }

            var size_name = binReader.ReadUInt16();
            if (size_name == 0)
            {
                return false;
            }

            header.DataType = binReader.ReadUInt16();
            header.Version = binReader.ReadUInt32();
            header.RealSize = binReader.ReadUInt32();
            header.Timestamp = binReader.ReadUInt32();
            header.LicenseInfo = binReader.ReadUInt16();

            // Counts its own 2 bytes, like the project name length.
            var size_symbolicName = binReader.ReadUInt16();
            if (size_symbolicName < 2)
            {
                return false;
            }

            //read SymbolicName
            header.SymbolicName = Encoding.ASCII.GetString(binReader.ReadBytes(size_symbolicName - 2));
            header.SymbolicName = header.SymbolicName.TrimEnd('\0');


            HasAddData = true;

            return true;
        }

        /// <summary>
        /// Builds a copy of MemBuffer without the add-data block: CamDataSize + 4 bytes from
        /// PosCamData, covering the size field, payload and end marker. Stores the shorter length
        /// at PosPrgSize + 4. Returns -1 for a missing buffer or offsets outside it, 0 when there
        /// is no block or on success, 3 if the final copy fails and 1 if writing fails. Example: a
        /// 1000-byte buffer with PosCamData 600 and CamDataSize 104 drops bytes 600 to 707, keeping
        /// 600 bytes plus 292 from offset 708, 892 in all.
        /// </summary>
        private int RemoveAppData(string destFile)
        {
            if (MemBuffer == null || SizeMemBuffer == 0)
            {
                return -1;
            }
            if (!HasAddData)
            {
                return 0; //nothing to do here
            }
            // copy the bin content but skip the addData part, then store the new size

            //store addData size
            if ((long)PosCamData + 4 > SizeMemBuffer || SizeMemBuffer > MemBuffer.Length)
            {
                return -1;
            }
            uint CamDataSize = BitConverter.ToUInt32(MemBuffer, (int)PosCamData);
            // The second condition keeps the size patch at PosPrgSize + 4 inside the shortened
            // buffer.
            if ((long)PosCamData + CamDataSize + 4 > SizeMemBuffer
                || (long)PosPrgSize + 8 > SizeMemBuffer - CamDataSize - 4)
            {
                return -1;
            }

            var inStream = new BinaryReader(new MemoryStream(MemBuffer));

            //the new lenght of the buffer
            var newSizeMemBuffer = SizeMemBuffer - CamDataSize - 4;

            var newMemBuffer = new byte[newSizeMemBuffer];
            var newMemoryStream = new BinaryWriter(new MemoryStream(newMemBuffer));
            //copy same content until the addData pointer
            newMemoryStream.Write(inStream.ReadBytes((int)PosCamData));

            //skip addData and copy the rest of the buffer

            uint posStartSecondChunk = PosCamData + CamDataSize + 4;
            uint posCopySize = (uint)this.SizeMemBuffer - this.PosCamData - CamDataSize - 4;



            inStream.BaseStream.Position = posStartSecondChunk;
            newMemoryStream.Write(inStream.ReadBytes((int)posCopySize));


            inStream.Close();

            //replace memoryBuffer with the target copy buffer values
            SizeMemBuffer = SizeMemBuffer - CamDataSize - 4;
            MemBuffer = new byte[SizeMemBuffer];
            try
            {
                newMemBuffer.CopyTo(MemBuffer, 0);
            }
            catch (Exception)
            {
                return 3;
            }

            newMemoryStream.Close();

            // Writes the new total length, in the machine's byte order, over the SizePrg value.
            BitConverter.GetBytes(
                            (uint)SizeMemBuffer)
                            .CopyTo(MemBuffer, (PosPrgSize + 4));
            //write the file if we have an destFile
            if (!string.IsNullOrEmpty(destFile))
            {
                try
                {

                    // Reached only for a non-empty destFile; InsertAppData passes null, so there
                    // only the in-memory buffer changes.
                    var outfile = File.Open(destFile, FileMode.OpenOrCreate);
                    outfile.Write(MemBuffer, 0, (int)SizeMemBuffer);
                    outfile.Close();
                }
                catch (Exception)
                {
                    return 1;
                }

            }

            return 0;
        }

        /// <summary>
        /// Writes the contents of appDataFile as the add-data block and saves the result to
        /// destFile. An existing block is removed first; RemoveAppData leaves PosCamData unchanged,
        /// so the new block goes to the same offset, and otherwise to PosFooter. The block is a
        /// uint32 length of payload + 4, the payload, then the 0xABBA1072 marker, growing the
        /// buffer by payload + 8. For example, 892 bytes plus a 100-byte file give 1000 bytes and a
        /// length field of 104. Returns -2 for a missing appDataFile, -1 for empty input or
        /// unusable offsets, 3 or 1 on failed copy or write.
        /// </summary>
        public int InsertAppData(string appDataFile, string destFile)
        {
            if (string.IsNullOrEmpty(appDataFile))
            {
                return -1;
            }
            if (MemBuffer == null || SizeMemBuffer == 0)
            {
                return -1;
            }
            var check = 0;
            if (HasAddData)
            {
                check = RemoveAppData(null);
            }
            if (check != 0)
            {
                return check;
            }
            if (File.Exists(appDataFile))
            {
                var appData = new BinaryReader(File.Open(appDataFile, FileMode.Open, FileAccess.Read));
                //update new buffer sizes
                var newSizeMemBuffer = appData.BaseStream.Length + SizeMemBuffer + 8;

                var newMemBuffer = new byte[newSizeMemBuffer];
                var newMemoryStream = new BinaryWriter(new MemoryStream(newMemBuffer));
                //copy memblock old buffer until addData
                var addDataPointer = PosCamData;
                if (PosCamData == 0)
                {
                    addDataPointer = this.PosFooter;
                }
                // An addDataPointer of 0 means Evaluate never recorded a footer position; the last
                // condition keeps the size patch inside the grown buffer.
                if (addDataPointer == 0 || addDataPointer > SizeMemBuffer || SizeMemBuffer > MemBuffer.Length
                    || (long)PosPrgSize + 8 > newSizeMemBuffer)
                {
                    appData.Close();
                    return -1;
                }
                newMemoryStream.Write(MemBuffer, 0, (int)addDataPointer);
                //write the addData size
                newMemoryStream.Write((UInt32)appData.BaseStream.Length + 4);
                //write addData
                newMemoryStream.Write(appData.ReadBytes((int)appData.BaseStream.Length));
                appData.Close();
                //write addData end marker
                newMemoryStream.Write(0xABBA1072);
                //copy memBlock after addData until the end of old buffer
                var memBuffStartPosition = addDataPointer;
                var memBuffCopySize = (uint)SizeMemBuffer - addDataPointer;
                try
                {
                    newMemoryStream.Write(MemBuffer, (int)memBuffStartPosition, (int)memBuffCopySize);
                }
                catch (Exception)
                {
                    return 1;
                }

                MemBuffer = new byte[newSizeMemBuffer];
                try
                {
                    newMemBuffer.CopyTo(MemBuffer, 0);
                }
                catch (Exception)
                {
                    return 3;
                }

                SizeMemBuffer = newSizeMemBuffer;
                newMemoryStream.Close();
                //update the size in the memBlock
                BitConverter.GetBytes(
                            (uint)SizeMemBuffer)
                            .CopyTo(MemBuffer, (PosPrgSize + 4));

                try
                {
                    // FileMode.Create truncates an existing destFile, so the file ends up exactly
                    // SizeMemBuffer bytes long.
                    var outfile = File.Open(destFile, FileMode.Create);
                    outfile.Write(MemBuffer, 0, (int)SizeMemBuffer);
                    outfile.Close();
                }
                catch (Exception)
                {
                    return 1;
                }
            }
            else
            {
                return -2;
            }
            return 0;
        }
    }
}
