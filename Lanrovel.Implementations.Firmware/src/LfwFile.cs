namespace Lanrovel.Implementations.Firmware
{
    using System;
    using System.IO;
    using System.Text;

    using Lanrovel.Engineering;

    /// <summary>
    /// Class for getting the LFW file infos
    /// </summary>
    public class LfwFile : IDisposable
    {
        #region Private Fields

        /// <summary> The version of the firmware console informations </summary>
        private int singelVerionFromLfwHeader;

        /// <summary> The build number </summary>
        private int buildNumber;

        /// <summary> The ekz (16 bytes) </summary>
        private byte[] ekz;

        /// <summary> The auuthorname (100 bytes) </summary>
        private byte[] authorName;

        /// <summary> The auuthorsurname (100 bytes) </summary>
        private byte[] authorSurName;

        /// <summary> The build date (union type of szBuildDate_i, lpszProductFamily_i, lpBuildTime_i (88 bytes), dwDwRevisionHigh (4 bytes), dwDwRevisionLow (4 bytes) = 100 bytes ) </summary>
        private byte[] buildDate;

        /// <summary>
        /// The comment
        /// </summary>
        private byte[] comment;

        /// <summary>
        /// The BinaryReader
        /// </summary>
        private BinaryReader br;

        /// <summary>
        /// The fileLengthExBinFile (8 bytes)
        /// </summary>
        private long fileLengthExBinFile;

        /// <summary>
        /// The target system
        /// </summary>
        private TargetType _TargetSystem = TargetType.CUndefinedTarget;
        #endregion

        #region Constants

        /// <summary>
        /// The binary information size in bytes
        /// </summary>
        private const int BinInfoSize = 36;

        /// <summary>
        /// The author size in bytes
        /// </summary>
        private const int AuthorSize = 300;

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the LfwFileInfo.
        /// </summary>
        /// <value>
        /// The LfwFileInfo.
        /// </value>
        public FileInfo LfwFileInfo { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Opens the binary file, reads the header and the binary strings.
        /// </summary>
        /// <param name="file">
        /// The file name path.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// 0 - no error<br />
        /// 1 - reading the firmware failed - ArgumentOutOfRangeException - index and count was out of range.<br />
        /// 2 - reading the firmware failed - EndOfStreamException - End of stream was reached meanwhile reading<br />
        /// 3 - reading the firmware failed - IOException - there was an error on reading<br />
        /// -1 - reading the firmware failed - AccesViolationException - No access to read the file<br />
        /// </returns>
        public int OpenExBinFile(string file)
        {
            // Set before the file is opened, so it still points at the requested path when opening
            // fails and -1 is returned.
            this.LfwFileInfo = new FileInfo(file);

            try
            {
                // Only the three caught exceptions give -1; others, such as
                // UnauthorizedAccessException or an IOException on open, reach the caller.
                this.br = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read));
            }
            catch (AccessViolationException)
            {
                return -1;
            }
            catch (DirectoryNotFoundException)
            {
                return -1;
            }
            catch (FileNotFoundException)
            {
                return -1;
            }

            // The header always has to be read first, because TargetSystem is worked out from the
            // ekz bytes that ScanHeader fills.
            int result = this.ScanHeader();
            if (result == 0)
            {
                // The binary payload is loaded only for the CiX00 and CcX00 families; for all
                // others BinData stays unset even when the result is 0.
                if (this.TargetSystem == TargetType.CiX00Target || this.TargetSystem == TargetType.CcX00Target)
                {
                    result = this.ScanData();
                }
            }

            return result;
        }

        /// <summary>
        /// Closes the LFW binary files stream
        /// </summary>
        public void CloseExBinFile()
        {
            // Setting the reader to null makes a second call, and the null checks in ScanHeader
            // and ScanData, see the file as closed.
            if (this.br != null)
            {
                this.br.Close();
                this.br = null;
            }
        }

        /// <summary>
        /// Length of all LFW files in Bytes.
        /// 8 bytes
        /// </summary>
        public long LengthExBinFile
        {
            get
            {
                return this.fileLengthExBinFile;
            }
        }

        /// <summary>
        /// The ekz (16 bytes)
        /// </summary>
        public string Ekz
        {
            get
            {
                return ByteArrayToString(this.ekz);
            }
        }

        /// <summary>
        /// The firmware version
        /// </summary>
        public string FwVersion
        {
            get
            {
                // The version is taken from ekz characters 9 and 10; for example, "3" and "1" give
                // "3.1". The ekz must decode to at least 11 characters, otherwise Substring
                // throws.
                StringBuilder fwOldVersion = new StringBuilder(this.Ekz.Substring(9, 1));
                fwOldVersion.Append(".");
                fwOldVersion.Append(this.Ekz.Substring(10, 1));
                return fwOldVersion.ToString();
            }
        }

        /// <summary>
        /// The model
        /// </summary>
        public string Model
        {
            get
            {
                // The model is ekz characters 3 to 7, and its first two characters decide
                // TargetSystem.
                return this.Ekz.Substring(3, 5);
            }
        }

        /// <summary>
        /// The variant without feature options
        /// </summary>
        public string Variant
        {
            get
            {
                // The 11 characters start at ekz index 3, so the ekz must decode to at least 14
                // characters. Positions 7 and 10 of this span, which are ekz indices 10 and 13,
                // are masked with 'x'.
                StringBuilder vari = new StringBuilder(this.Ekz.Substring(3, 11));
                vari[10] = 'x';
                vari[7] = 'x';
                return vari.ToString();
            }
        }

        /// <summary> Gets the version from the header (4 bytes) </summary>
        /// <value>The Main-Version from LFW-Header</value>
        public int MainVersionFromLfwHeader
        {
            get
            {
                return this.singelVerionFromLfwHeader;
            }
        }

        /// <summary> Gets the build number (4 bytes) </summary>
        /// <value> The build number of the LFW file. </value>
        public int BuildNumber
        {
            get
            {
                return this.buildNumber;
            }
        }

        /// <summary> Gets the author name (100 bytes) </summary>
        /// <value>The name of the author LFW file.</value>
        public string AuthorName
        {
            get
            {
                return ByteArrayToString(this.authorName);
            }
        }

        /// <summary> Gets the authorsurname (100 bytes) </summary>
        /// <value>The surname of the author from LFW-file.</value>
        public string AuthorSurName
        {
            get
            {
                return ByteArrayToString(this.authorSurName);
            }
        }

        /// <summary> Gets the build date (100 bytes) </summary>
        /// <value>Date string of the build.</value>
        public string BuildDate
        {
            get
            {
                return ByteArrayToString(this.buildDate);
            }
        }

        /// <summary> Gets the extended information </summary>
        /// <value>The extended version.</value>
        public ExtendedCommentData ExtendedComment
        {
            get
            {
                // A new object is built on every get, so each extended property decodes the
                // comment again.
                return new ExtendedCommentData(this.comment, this.FwVersion, this.Variant, this.TargetSystem);
            }
        }

        /// <summary>
        /// get the header size of the meanwhile read header (4 bytes)
        /// </summary>
        public uint HeaderSize { get; private set; }

        /// <summary>
        /// Gets the variant from extended comment.
        /// </summary>
        /// <value>
        /// The variant extended.
        /// </value>
        public string VariantExtended
        {
            get
            {
                return this.ExtendedComment.VariantName;
            }
        }

        /// <summary>
        /// Gets the version from extended comment.
        /// </summary>
        /// <value>
        /// The version of the from extended.
        /// </value>
        public string FullVersion
        {
            get
            {
                return this.ExtendedComment.FullVersion;
            }
        }

        /// <summary>
        /// Gets the comment from extended comment.
        /// </summary>
        /// <value>
        /// The comment extended.
        /// </value>
        public string CommentExtended
        {
            get
            {
                return this.ExtendedComment.Comment;
            }
        }

        /// <summary>
        /// Gets the target system.
        /// </summary>
        /// <value>
        /// The target system.
        /// </value>
        public TargetType TargetSystem
        {
            get
            {
                // The target is worked out again on every read, starting from undefined, so it
                // always matches the current ekz; a prefix that matches none of the checks gives
                // CUndefinedTarget.
                this._TargetSystem = TargetType.CUndefinedTarget;
                var targetId = this.Model.Substring(0, 2);
                // The checks compare ordinally and ignore case, so "ix" and "cx" count as well.
                if (string.Compare(targetId, "93", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this._TargetSystem = TargetType.COldTarget;
                }

                if (string.Compare(targetId, "94", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this._TargetSystem = TargetType.C9400Target;
                }

                if (string.Compare(targetId, "84", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this._TargetSystem = TargetType.C8400Target;
                }

                if (string.Compare(targetId, "I3", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(targetId, "I4", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(targetId, "I5", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this._TargetSystem = TargetType.Ci400I500Target;
                }

                if (string.Compare(targetId, "IX", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this._TargetSystem = TargetType.CiX00Target;
                }

                if (string.Compare(targetId, "CX", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this._TargetSystem = TargetType.CcX00Target;
                }

                return this._TargetSystem;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// reads the file from end of the lfw header until the end of the file
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// 0 - no error<br />
        /// 1 - reading the firmware failed - ArgumentOutOfRangeException - index and count was out of range.<br />
        /// 3 - reading firmware file failed - IOException - An I/O error occurs.<br />
        /// 4 - reading firmware file failed - NotSupportedException<br />
        /// -1 - no data or the file can not be read<br />
        /// </returns>
        private int ScanData()
        {
            // The payload is everything after the header, meaning the file length minus 344 fixed
            // bytes and the comment length.
            long dataLen = this.LengthExBinFile - this.HeaderSize;
            if (dataLen <= 0)
            {
                return -1;
            }

            if ((this.br == null) || !this.br.BaseStream.CanRead || !this.br.BaseStream.CanSeek)
            {
                return -1;
            }

            try
            {
                // Seeking is required because the reader may have stopped anywhere after the
                // header was read.
                this.br.BaseStream.Position = this.HeaderSize;
                // The length is cast to int, so payloads above int.MaxValue bytes are not covered.
                // ReadBytes returns fewer bytes, without throwing, if the stream ends early.
                this.BinData = new ReadOnlyCollection<byte>(this.br.ReadBytes((int)dataLen));
            }
            catch (ArgumentOutOfRangeException)
            {
                return 1;
            }
            catch (IOException)
            {
                return 3;
            }
            catch (NotSupportedException)
            {
                return 4;
            }

            return 0;
        }

        /// <summary>
        /// Gets or sets the binary data.
        /// </summary>
        /// <value> The binary data. </value>
        public ReadOnlyCollection<byte> BinData { get; set; }

        /// <summary> Gets the content (2 bytes) </summary>
        /// <value>the content as a bit pattern.</value>
        public ushort Content
        {
            get
            {
                return this.ExtendedComment.Content;
            }
        }

        /// <summary>
        /// Scans the header file from the begin of the firmware file until the binary begins.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// 0 - no error<br />
        /// 1 - reading header failed - ArgumentOutOfRangeException - index and count was out of range.<br />
        /// 2 - reading header failed - EndOfStreamException - End of stream was reached meanwhile reading<br />
        /// 3 - reading header failed - IOException - there was an error on reading<br />
        /// -1 - No access to open the file<br />
        /// </returns>
        private int ScanHeader()
        {
            // HeaderSize is reset so that a failed scan never leaves the size from an earlier file
            // behind.
            this.HeaderSize = 0;
            if ((this.br == null) || !this.br.BaseStream.CanRead || !this.br.BaseStream.CanSeek)
            {
                return -1;
            }

            // The length is stored before any reading, so LengthExBinFile is set even when the
            // header turns out to be short.
            this.fileLengthExBinFile = this.br.BaseStream.Length;
            try
            {
                this.singelVerionFromLfwHeader = this.br.ReadInt32();
                this.buildNumber = this.br.ReadInt32();

                // skip timestamp 
                this.br.ReadInt32();
                this.ekz = new byte[16];
                // ReadBytes returns a shorter array, without throwing, at end of stream, so a
                // truncated file can give an ekz of fewer than 16 bytes.
                this.ekz = this.br.ReadBytes(16);

                // skip "secret key" and MajorRevision
                this.br.ReadInt32();
                this.br.ReadInt32();
            }
            catch (ArgumentOutOfRangeException)
            {
                return 1;
            }
            catch (EndOfStreamException)
            {
                return 2;
            }
            catch (IOException)
            {
                return 3;
            }

            // EndOfStreamException is not caught here, because ReadBytes does not throw it; short
            // fields simply come back truncated.
            try
            {
                this.authorName = new byte[100];
                // The three 100-byte fields make up AuthorSize, which is 300 bytes.
                this.authorName = this.br.ReadBytes(100);
                this.authorSurName = new byte[100];
                this.authorSurName = this.br.ReadBytes(100);
                this.buildDate = new byte[100];
                this.buildDate = this.br.ReadBytes(100);
            }
            catch (ArgumentOutOfRangeException)
            {
                return 1;
            }
            catch (IOException)
            {
                return 3;
            }

            try
            {
                // skip end of build date and begin of comment
                this.br.ReadUInt32();
                var lenComment = this.br.ReadUInt32();
                // The comment length is read from the file and rejected if it is larger than the
                // bytes left, so a corrupt value cannot force a huge allocation.
                if (lenComment > int.MaxValue || lenComment > this.br.BaseStream.Length - this.br.BaseStream.Position)
                {
                    return 2;
                }

                this.comment = new byte[lenComment];
                this.comment = this.br.ReadBytes((int)lenComment);
                // The total is 36 + 300 + 4 + 4 = 344 fixed bytes before the comment; for example,
                // a 20-byte comment gives a header size of 364.
                this.HeaderSize = 344 + lenComment;
            }
            catch (ArgumentOutOfRangeException)
            {
                return 1;
            }
            catch (IOException)
            {
                return 3;
            }

            return 0;
        }

        /// <summary>
        /// Converts the byte array as an UTF character string
        /// </summary>
        /// <param name="arr">the byte arra containing the character string</param>
        /// <returns>the so converted string</returns>
        private static string ByteArrayToString(byte[] arr)
        {
            UTF8Encoding enc = new UTF8Encoding();
            // Trailing zero padding is kept, so the strings may end in '\0' characters.
            return enc.GetString(arr);
        }

        /// <summary>
        /// Implement the Dispose method to release the object's unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.br != null)
            {
                // Unlike CloseExBinFile, this does not clear the reader.
                this.br.Close();
            }
        }

        #endregion
    }
}
