/*
 * Emulates a device's GCI service channel over the host file system. A write to the GCI item is
 * parsed as a request and dispatched by its service code to a file, directory or log operation.
 * The reply bytes are returned as the value to store. File handles and directory-listing handles
 * come from one rising counter, and open streams and listings stay in dictionaries until they are
 * closed or read to the end. GetFilename maps device paths to host paths.
 */
namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;

	using Lanrovel.Model.Parameter;

	public class GciWriteHandler : WriteHandler
	{
		/// <summary>
		/// File system access is split into segments at any time to limit the required
		/// amount of RAM. Default value = 6 Kibibytes
		/// </summary>
		private uint segmentSize = 6 * 1024;

		/// <summary>
		/// Maps device path text to host replacement text. GetFilename applies these in enumeration
		/// order, and a duplicate Old makes Initialize throw.
		/// </summary>
		private readonly Dictionary<string, string> filenameReplaces = new Dictionary<string, string>();

		/// <summary>
		/// The device's current folder, which a file name without a folder is in (the configuration's Folder; none
		/// where it gives none).
		/// </summary>
		private string folder;

		/// <summary>
		/// The entries of the device's log by their index, as its XML lists them (LogLine elements).
		/// </summary>
		private readonly List<XmlElement> logLines = new List<XmlElement>();

		#region FileManagement

		/// <summary>
		/// Next handle to give out. Files and directory listings both draw from it, so handle
		/// numbers keep rising and are not reused after a close.
		/// </summary>
		private uint freeFileHandle = 1;

		private readonly Dictionary<uint, FileStream> fileStreams = new Dictionary<uint, FileStream>();

		#endregion

		/// <summary>
		/// Constructor method
		/// </summary>
		public GciWriteHandler()
		{ }


		/// <summary>
		/// Initialize GciWriteHandler
		/// </summary>
		/// <param name="xmlElement">Xml element</param>
		public override void Initialize(XmlElement xmlElement)
		{
			base.Initialize(xmlElement);

			String segmentSize = xmlElement.GetAttribute("SegmentSize");
			if (!String.IsNullOrEmpty(segmentSize))
			{
				// An invalid value leaves segmentSize 0, because TryParse writes 0 to its output
				// when it fails.
				uint.TryParse(segmentSize, out this.segmentSize);
			}

			if (xmlElement.HasAttribute("Folder"))
			{
				this.folder = xmlElement.GetAttribute("Folder");
			}

			XmlNodeList filenameReplaceNodes = xmlElement.GetElementsByTagName("FilenameReplace");
			foreach (XmlElement filenameReplace in filenameReplaceNodes)
			{
				// Without New, the device's folder Old is the host's temporary folder; a New that is no rooted path is
				// beside the simulation file (read from a file, the element has its address); an empty New removes Old.
				string replacement = filenameReplace.HasAttribute("New") ? filenameReplace.GetAttribute("New") : Path.GetTempPath();
				// With the simulation file in some folder D and New "Files", the replacement
				// becomes D/Files. XML loaded without a base URI keeps the relative New as it is.
				if (replacement.Length > 0 && !Path.IsPathRooted(replacement) && !String.IsNullOrEmpty(xmlElement.BaseURI))
				{
					replacement = Path.Combine(Path.GetDirectoryName(new Uri(xmlElement.BaseURI).LocalPath), replacement);
				}

				this.filenameReplaces.Add(filenameReplace.GetAttribute("Old"), replacement);
			}

			foreach (XmlElement logLine in xmlElement.GetElementsByTagName("LogLine"))
			{
				this.logLines.Add(logLine);
			}
		}


		/// <summary>
		/// Performs change of the target registers before the device has set the register value. The return value specifies the new parameter value which will be eventually set.
		/// </summary>
		/// <param name="device">SimulatedDevice that writes parameter value</param>
		/// <param name="parameterId">ParameterId of parameter to set</param>
		/// <param name="newValue">Current target register value</param>
		/// <returns>New target register value</returns>
		/// <remarks>Only the GCI item id is processed by this handler</remarks>
		public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
		{
			// Writes to any other id get null.
			if (parameterId != SimulatedDevice.GciItemId)
			{
				return null;
			}

			GciService gciRequest = new GciService((byte[])newValue);

			// pre-create a reply package
			GciService gciReply = gciRequest.CreateReply();

			// This check runs after the reply is created, so a non-zero GMQ throws instead of
			// answering.
			if (gciRequest.Gmq != 0)
			{
				throw new FormatException("Invalid GMQ!");
			}

			switch (gciRequest.Gsv)
			{
				case GciService.GSV_FileGetSize:
					this.FileGetSize(gciRequest, gciReply);
					break;

				case GciService.GSV_FileOpen:
					this.FileOpen(gciRequest, gciReply);
					break;

				case GciService.GSV_FileRead:
					this.FileRead(gciRequest, gciReply);
					break;

				case GciService.GSV_FileClose:
					this.FileClose(gciRequest, gciReply);
					break;

				case GciService.GSV_GetSegmentSize:
					this.GetSegmentSize(gciRequest, gciReply);
					break;

				case GciService.GSV_GetLogLineByIndex:
					this.GetLogLineByIndex(gciRequest, gciReply);
					break;

				case GciService.GSV_GetLogText:
					this.GetLogText(gciRequest, gciReply);
					break;

				case GciService.GSV_FileChangeDir:
					this.ChangeDir(gciRequest, gciReply);
					break;

				case GciService.GSV_FileReadDirStart:
					this.ReadDirStart(gciRequest, gciReply);
					break;

				case GciService.GSV_FileReadDirNext:
					this.ReadDirNext(gciRequest, gciReply);
					break;

				// An unknown service code gets null, the same as a write to another id.
				default:
					return null;
			}

			// The reply bytes become the value written to the GCI item.
			return gciReply.GetMessageBytes();

		}


		#region FileSystemEmulation

		/// <summary>
		/// A name that does not start with "/" gets the folder prepended as plain text, so Folder
		/// must end with its own separator. Each Old is then replaced everywhere in the name,
		/// case-sensitively. For example, folder "F:/" and name "log.txt" give "F:/log.txt", and a
		/// replacement of "F:" by "T" turns that into "T/log.txt".
		/// </summary>
		internal string GetFilename(string filename)
		{
			if (this.folder != null && !filename.StartsWith("/", StringComparison.Ordinal))
			{
				filename = this.folder + filename;
			}

			foreach (KeyValuePair<string, string> entry in this.filenameReplaces)
			{
				filename = filename.Replace(entry.Key, entry.Value);
			}

			return filename;
		}

		/// <summary>
		/// Returns the file size of the specified file.
		/// </summary>
		/// <param name="gciRequest">gci request</param>
		/// <param name="gciReply">gci reply</param>
		private void FileGetSize(GciService gciRequest, GciService gciReply)
		{
			try
			{
				string filename = gciRequest.GetStringFromData();

				FileInfo fileInfo = new FileInfo(this.GetFilename(filename));

				// A file of 4 GiB or more makes Convert.ToUInt32 throw, which sets the same state
				// as a missing file.
				gciReply.P2 = Convert.ToUInt32(fileInfo.Length);
			}
			catch (Exception)
			{
				gciReply.State = 0x901D;
			}
		}

		private void FileOpen(GciService gciRequest, GciService gciReply)
		{
			try
			{
				string filename = gciRequest.GetStringFromData();

				FileInfo fileInfo = new FileInfo(this.GetFilename(filename));

				// fileStreams owns the open stream until FileClose, and its handle goes back in
				// P3.
				FileStream fileStream = fileInfo.OpenRead();
				uint fileHandle = this.freeFileHandle;
				// The counter advances only after OpenRead succeeds, so a failed open uses up no
				// handle.
				this.freeFileHandle++;

				this.fileStreams.Add(fileHandle, fileStream);

				gciReply.P3 = fileHandle;
			}
			catch (Exception)
			{
				gciReply.State = 0x9017;
			}
		}

		private void FileClose(GciService gciRequest, GciService gciReply)
		{
			try
			{
				uint fileHandle = gciRequest.P1;

				// An unknown handle throws KeyNotFoundException, which is answered with the close
				// error state.
				this.fileStreams[fileHandle].Close();

				this.fileStreams.Remove(fileHandle);
			}
			catch (Exception)
			{
				gciReply.State = 0x9018;
			}
		}

		private void FileRead(GciService gciRequest, GciService gciReply)
		{
			try
			{
				uint fileHandle = gciRequest.P1;

				FileStream fileStream = this.fileStreams[fileHandle];

				// P2 is the offset and P3 the length. The whole buffer is sent whatever Read
				// returns, so bytes past the file's end stay zero.
				byte[] data = new byte[gciRequest.P3];

				fileStream.Seek(gciRequest.P2, SeekOrigin.Begin);

				fileStream.Read(data, 0, data.Length);

				gciReply.SetData(data);
			}
			catch (Exception)
			{
				gciReply.State = 0x9019;
			}
		}

		private void GetSegmentSize(GciService gciRequest, GciService gciReply)
		{
			try
			{
				gciReply.P3 = this.segmentSize;
				gciReply.P4 = 0;
			}
			catch (Exception)
			{
				gciReply.State = 0x9000;
			}
		}

		#endregion

		#region Directories

		/// <summary>
		/// The device's current directory, as the last change of directory named it (a device path).
		/// </summary>
		private string currentDirectory;

		/// <summary>
		/// The entries of each open directory listing that are not read yet, by the listing's handle.
		/// </summary>
		private readonly Dictionary<uint, Queue<string>> directoryListings = new Dictionary<uint, Queue<string>>();

		/// <summary>
		/// Makes the device directory the request's data names the current one; a directory the host does not hold is refused.
		/// </summary>
		private void ChangeDir(GciService gciRequest, GciService gciReply)
		{
			// The host directory is checked, but the device path is stored as given, so
			// ReadDirStart maps it through GetFilename again.
			string path = gciRequest.GetStringFromData();
			if (!Directory.Exists(this.GetFilename(path)))
			{
				gciReply.State = 0x9000;
				return;
			}

			this.currentDirectory = path;
		}

		/// <summary>
		/// Opens a listing of the directory the request's data names (a drive alone, as "FFS1:", lists the current directory):
		/// its handle in parameter 3 and the name of its first entry as data.
		/// </summary>
		private void ReadDirStart(GciService gciRequest, GciService gciReply)
		{
			string path = gciRequest.GetStringFromData();
			// Once a ChangeDir has succeeded, any path ending in a colon is replaced by the
			// current directory. Before that, the drive name itself is mapped.
			if (path.EndsWith(":", StringComparison.Ordinal) && this.currentDirectory != null)
			{
				path = this.currentDirectory;
			}

			try
			{
				var entries = new Queue<string>();
				// Only names are queued, without their folders, and files and subdirectories are
				// mixed in the order the host returns them.
				foreach (string entry in Directory.GetFileSystemEntries(this.GetFilename(path)))
				{
					entries.Enqueue(Path.GetFileName(entry));
				}

				uint directoryHandle = this.freeFileHandle;
				this.freeFileHandle++;
				this.directoryListings.Add(directoryHandle, entries);
				gciReply.P3 = directoryHandle;
				// The first entry is answered at once. For an empty directory, an empty name is
				// answered and the listing is removed, even though its handle is already in P3.
				this.ReadDirEntry(directoryHandle, gciReply);
			}
			catch (Exception)
			{
				gciReply.State = 0x9000;
			}
		}

		/// <summary>
		/// The name of the next entry of the listing whose handle parameter 3 gives.
		/// </summary>
		private void ReadDirNext(GciService gciRequest, GciService gciReply)
		{
			// Listings take their handle in P3, whereas files use P1. A listing already read to
			// its end is unknown here.
			if (!this.directoryListings.ContainsKey(gciRequest.P3))
			{
				gciReply.State = 0x9000;
				return;
			}

			this.ReadDirEntry(gciRequest.P3, gciReply);
		}

		/// <summary>
		/// Takes the listing's next entry name into the reply; past its last entry an empty name, which ends the listing and
		/// closes it.
		/// </summary>
		private void ReadDirEntry(uint directoryHandle, GciService gciReply)
		{
			Queue<string> entries = this.directoryListings[directoryHandle];
			if (entries.Count == 0)
			{
				this.directoryListings.Remove(directoryHandle);
				gciReply.SetDataFromString(String.Empty);
				return;
			}

			gciReply.SetDataFromString(entries.Dequeue());
		}

		#endregion

		#region Log

		/// <summary>
		/// The log entry at the index of parameter 3: its error code, power-up time, time stamp (seconds, milliseconds)
		/// and event counter, as the log line's attributes give them; past the last entry an empty one, which ends the log.
		/// </summary>
		private void GetLogLineByIndex(GciService gciRequest, GciService gciReply)
		{
			// The first short of parameter 3 is the index. The reply holds ErrorCode, PowerUpTime
			// and Seconds as 4 bytes each at 0, 4 and 8, then Milliseconds as 2 bytes at 12 and
			// Count as 1 byte at 14. Casts keep only the low bits, so Milliseconds 70000 becomes
			// 4464. An index past the list gives 15 zero bytes.
			int index = gciRequest.GetParameterAsShort(3)[0];
			byte[] data = new byte[15];
			if (index < this.logLines.Count)
			{
				XmlElement logLine = this.logLines[index];
				BitConverter.GetBytes(LogValue(logLine, "ErrorCode")).CopyTo(data, 0);
				BitConverter.GetBytes(LogValue(logLine, "PowerUpTime")).CopyTo(data, 4);
				BitConverter.GetBytes(LogValue(logLine, "Seconds")).CopyTo(data, 8);
				BitConverter.GetBytes((ushort)LogValue(logLine, "Milliseconds")).CopyTo(data, 12);
				data[14] = (byte)LogValue(logLine, "Count");
			}

			gciReply.SetData(data);
		}

		/// <summary>
		/// The text of the log entries with the error code of parameter 3; a code no entry has is refused.
		/// </summary>
		private void GetLogText(GciService gciRequest, GciService gciReply)
		{
			// Finds the first line in document order whose ErrorCode equals P3. A line without
			// ErrorCode counts as 0, so a P3 of 0 matches it.
			XmlElement logLine = this.logLines.Find(line => LogValue(line, "ErrorCode") == gciRequest.P3);
			if (logLine == null)
			{
				gciReply.State = 0x9000;
				return;
			}

			gciReply.SetDataFromString(logLine.GetAttribute("Text"));
		}

		private static uint LogValue(XmlElement logLine, string name)
		{
			// A missing attribute gives 0. A present but non-numeric or negative value makes
			// uint.Parse throw.
			return logLine.HasAttribute(name) ? uint.Parse(logLine.GetAttribute(name), System.Globalization.CultureInfo.InvariantCulture) : 0;
		}

		#endregion
	}
}
