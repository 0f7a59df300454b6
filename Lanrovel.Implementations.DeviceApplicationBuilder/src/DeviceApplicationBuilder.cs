/*
 * Builds, opens, edits and saves device application archives (LDA), wrapping each archive in a
 * Model.DeviceApplication whose Lda holds the XML description, archive metadata, supplements and
 * files sorted into areas. Each public operation first checks that the passed interface objects
 * are this component's own model types, then maps the public FileType to an internal FileArea and
 * works on the wrapped Lda. Parameterset and loader configuration objects are attached to the
 * model, and the loader configuration is serialized into the archive only when Save runs. Save
 * stamps creation or modification data, sorts parameter values, embeds the loader configuration
 * and writes the archive, updating the model's File unless the save is temporary. Connection
 * settings live in the tooling communication path of the XML, with the password stored through
 * PasswordProvider encryption.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanrovel.Engineering;
using Lanrovel.Implementations.DeviceApplicationBuilder.Model;
using Lanrovel.Implementations.DeviceApplicationBuilder.Properties;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.DeviceApplication;
using ElviLia;
using ElviLia.Model;

namespace Lanrovel.Implementations.DeviceApplicationBuilder
{
	/// <summary>
	/// Implements IDeviceApplicationBuilder without holding any archive state of its own: every
	/// call receives the DeviceApplication to work on as an argument, and only the trace object and
	/// the two builders are kept per instance.
	/// </summary>
	[ComponentAttribute]
	internal class DeviceApplicationBuilder : IDeviceApplicationBuilder
	{
		#region Constructor

		/// <summary>
		/// Binds tracing to this instance and creates one ParametersetBuilder and one
		/// LoaderConfigurationFileBuilder, which live as long as this builder does.
		/// </summary>
		public DeviceApplicationBuilder()
		{
			tracing = SystemManager.GetTracing(this);
			this.ParametersetBuilder = new ParametersetBuilder();
			LoaderConfigurationBuilder = new LoaderConfigurationFileBuilder();
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Builder used for parameterset edits; CopyProgramDescription adds program description
		/// properties through this instance.
		/// </summary>
		public IParametersetBuilder ParametersetBuilder
		{
			get;
		}

		/// <summary>
		/// Builder exposed for loader configuration work; this class itself calls static members of
		/// LoaderConfigurationFileBuilder when opening and saving.
		/// </summary>
		public ILoaderConfigurationBuilder LoaderConfigurationBuilder
		{
			get;
		}

		#endregion Properties

		#region public functions
		/// <summary>
		/// Creates an empty archive and marks the wrapper as created (second argument true), which
		/// makes Save write creation information instead of adding a modification entry and raising
		/// version numbers.
		/// </summary>
		public IDeviceApplication CreateDeviceApplication()
		{
			tracing.EnterService();
			var returnValue = new Model.DeviceApplication(LDA.Create(), true);
			tracing.LeaveService(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Opens an archive from disk and returns null, after logging an error, when opening fails
		/// or the archive has no XML description; callers must check for null rather than expect an
		/// exception.
		/// </summary>
		public IDeviceApplication Open(FileInfo file)
		{
			tracing.EnterService();
			var result = LDA.Open(file);
			IDeviceApplication deviceFile = null;
			if (result.Success == false)
			{
				tracing.Error("Error opening a device application file: {0}", file.Name);
			}
			else
			{
				var lda = result.ResultObject;

				if (lda.LDAXml == null)
				{
					tracing.Error("Error opening a device application file (LDAXml missing): {0}", file.Name);
				}
				else
				{
					// Set parameterset address type
					var addresstype = lda.LDAXml.ParameterValues.CodeValues.Any() ? AddressType.Code : AddressType.Node;

					// The address type is chosen from content: if the parameter values contain any
					// code values the parameterset uses Code addressing, otherwise Node, so an
					// archive with zero code values gets Node. The wrapper is flagged as not
					// created, so saving it records a modification.
					deviceFile = new Model.DeviceApplication(lda, false)
					{
						File = file,
						Parameterset = new Parameterset(lda.LDAXml, addresstype),
						LoaderConfiguration = LoaderConfigurationFileBuilder.Open(lda)
					};
				}
			}
			tracing.LeaveService(deviceFile);
			return deviceFile;
		}

		/// <summary>
		/// Attaches a parameterset to the model and merges its XML into the archive through
		/// AddLdaXml; both arguments must be non-null and of this component's concrete types,
		/// otherwise an ArgumentNullException or ArgumentException is thrown before anything
		/// changes.
		/// </summary>
		public void AddParametersetFile(IDeviceApplication deviceApplicationFile, IParameterset parametersetFile)
		{
			tracing.EnterService(deviceApplicationFile, parametersetFile);

			if (deviceApplicationFile == null)
				throw new ArgumentNullException(nameof(deviceApplicationFile));

			if (parametersetFile == null)
				throw new ArgumentNullException(nameof(parametersetFile));

			var devFile = deviceApplicationFile as Model.DeviceApplication;
			if (!(deviceApplicationFile is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplicationFile));

			var paraFile = parametersetFile as Parameterset;

			if (paraFile == null)
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(parametersetFile));
			devFile.Parameterset = parametersetFile;
			devFile.Lda.AddLdaXml(paraFile.LDAXml);

			tracing.LeaveService();
		}

		/// <summary>
		/// Only records the loader configuration on the model and writes nothing to the archive
		/// here; its serialized form is added as a Data file when Save calls
		/// WriteToDeviceApplication, so an archive that is never saved never receives it.
		/// </summary>
		public void AddLoaderConfigurationFile(IDeviceApplication deviceApplicationFile, ILoaderConfiguration loaderConfigurationFile)
		{
			tracing.EnterService(deviceApplicationFile, loaderConfigurationFile);
			if (deviceApplicationFile == null)
				throw new ArgumentNullException(nameof(deviceApplicationFile));

			if (loaderConfigurationFile == null)
				throw new ArgumentNullException(nameof(loaderConfigurationFile));

			var devFile = deviceApplicationFile as Model.DeviceApplication;

			if (!(deviceApplicationFile is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplicationFile));

			if (!(loaderConfigurationFile is LoaderConfiguration))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(loaderConfigurationFile));

			devFile.LoaderConfiguration = loaderConfigurationFile;
			tracing.LeaveService();
		}

		/// <summary>
		/// Adds a file from disk to the archive area that matches fileType and returns a
		/// FileInformation bound to the same archive, holding only the file's name without
		/// directory plus its type, which later lookups rely on.
		/// </summary>
		public IFileInformation AddFile(IDeviceApplication deviceApplication, FileInfo file, FileType fileType)
		{
			tracing.EnterService(deviceApplication, file, fileType);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var area = GetFileArea(fileType);
			deviceFile.Lda.AddFile(file, area);
			var returnValue = new FileInformation(deviceFile.Lda, file.Name, fileType);
			tracing.LeaveService(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Works like the file-based overload but stores in-memory content under fileName; Save
		/// also uses this overload to embed the loader configuration.
		/// </summary>
		public IFileInformation AddFile(IDeviceApplication deviceApplication, byte[] buffer, FileType fileType, string fileName)
		{
			tracing.EnterService(deviceApplication, buffer, fileType, fileName);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (deviceFile == null)
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var area = GetFileArea(fileType);
			// The memory stream wraps buffer without copying it and is disposed right after the
			// archive's AddFile returns.
			using (var stream = new MemoryStream(buffer))
			{
				deviceFile.Lda.AddFile(stream, fileName, area);
			}
			var returnValue = new FileInformation(deviceFile.Lda, fileName, fileType);
			tracing.LeaveService(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Lists every file name in the area mapped from fileType as FileInformation objects; the
		/// list is built eagerly, so it does not change when files are added afterwards.
		/// </summary>
		public IEnumerable<IFileInformation> GetFiles(IDeviceApplication deviceApplication, FileType fileType)
		{
			tracing.EnterService(deviceApplication, fileType);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var lda = deviceFile.Lda;
			var returnValue = new List<IFileInformation>();
			foreach (string file in lda.GetFileNames(GetFileArea(fileType)))
			{
				returnValue.Add(new FileInformation(lda, file, fileType));
			}
			tracing.LeaveService(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Scans all names in the area with ordinal, case-sensitive Equals; the loop does not stop
		/// at the first hit, but the result only says whether any name matched, so "a.bin" does not
		/// match a stored "A.bin".
		/// </summary>
		public bool FileExists(IDeviceApplication deviceApplication, string fileName, FileType fileType)
		{
			tracing.EnterService(deviceApplication, fileName, fileType);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var lda = deviceFile.Lda;
			var isExist = false;
			foreach (var file in lda.GetFileNames(GetFileArea(fileType)))
			{
				if (file.Equals(fileName))
				{
					isExist = true;
				}
			}
			tracing.LeaveService(isExist);
			return isExist;
		}

		/// <summary>
		/// Asks the archive directly whether the mapped area holds at least one file.
		/// </summary>
		public bool ContainsFiles(IDeviceApplication deviceApplication, FileType fileType)
		{
			tracing.EnterService(deviceApplication, fileType);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var containsFile = deviceFile.Lda.ContainsFiles(GetFileArea(fileType));
			tracing.LeaveService(containsFile);
			return containsFile;
		}

		/// <summary>
		/// Opens a stored file as a stream from the area mapped from fileType; disposing the
		/// returned stream is left to the caller.
		/// </summary>
		public Stream OpenFile(IDeviceApplication deviceApplication, string fileName, FileType fileType)
		{
			tracing.EnterService(deviceApplication, fileName, fileType);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var lda = deviceFile.Lda;
			var returnValue = lda.OpenFile(fileName, GetFileArea(fileType));
			tracing.LeaveService(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Takes the name and type stored in fileInformation and delegates to the other OpenFile
		/// overload; the archive referenced inside fileInformation is not used, and the file is
		/// read from deviceApplication instead.
		/// </summary>
		public Stream OpenFile(IDeviceApplication deviceApplication, IFileInformation fileInformation)
		{
			tracing.EnterService(deviceApplication, fileInformation);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			if (fileInformation == null)
				throw new ArgumentNullException(nameof(fileInformation));

			var fileForOpen = fileInformation as FileInformation;
			if (fileForOpen == null)
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(fileInformation));

			var openFile = OpenFile(deviceApplication, fileForOpen.FileName, fileForOpen.FileType);
			tracing.LeaveService(openFile);
			return openFile;
		}

		/// <summary>
		/// Copies every file in the mapped area from the source archive to the target, then carries
		/// over the supplement properties recorded for each file, so metadata set with
		/// SetSupplement travels with the file.
		/// </summary>
		public void CopyFiles(IDeviceApplication sourceDeviceApplication, IDeviceApplication targetDeviceApplication, FileType fileType)
		{
			if (sourceDeviceApplication == null)
				throw new ArgumentNullException(nameof(sourceDeviceApplication));

			if (targetDeviceApplication == null)
				throw new ArgumentNullException(nameof(targetDeviceApplication));

			var sourceApp = sourceDeviceApplication as Model.DeviceApplication;
			if (sourceApp == null)
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(sourceDeviceApplication));

			var targetApp = targetDeviceApplication as Model.DeviceApplication;
			if (targetApp == null)
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(targetDeviceApplication));

			var fileArea = GetFileArea(fileType);

			foreach (var file in sourceApp.Lda.GetFileNames(fileArea))
			{
				sourceApp.Lda.CopyFile(targetApp.Lda, file, fileArea);
				CopySupplementProperties(sourceApp.Lda, targetApp.Lda, file, fileArea);
			}
		}

		/// <summary>
		/// Copies each property of the source archive's program description into parameterset
		/// through ParametersetBuilder; when the description has no Program element, nothing is
		/// added.
		/// </summary>
		public void CopyProgramDescription(IDeviceApplication sourceDeviceApplication, IParameterset parameterset)
		{
			tracing.EnterService(sourceDeviceApplication, parameterset);
			if (sourceDeviceApplication == null)
				throw new ArgumentNullException(nameof(sourceDeviceApplication));

			var sourceApp = sourceDeviceApplication as Model.DeviceApplication;
			if (!(sourceDeviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(sourceDeviceApplication));

			var sourceLda = sourceApp.Lda;

			if (sourceLda.LDAXml.Description.Program != null)
			{
				foreach (var prop in sourceLda.LDAXml.Description.Program.Properties)
				{
					this.ParametersetBuilder.AddProgramDescriptionProperty(parameterset, prop.Name, prop.Value);
				}
			}

			tracing.LeaveService();
		}

		/// <summary>
		/// Stores a named property for a file inside the archive that the FileInformation belongs
		/// to. Supplements are keyed by the path "area folder\file name", compared ignoring case; a
		/// missing supplement or property is created, and an existing value is overwritten, so
		/// setting the same name twice leaves one property holding the last value.
		/// </summary>
		public void SetSupplement(IFileInformation file, string name, string value)
		{
			tracing.EnterService(file, name, value);
			if (file == null)
				throw new ArgumentNullException(nameof(file));

			if (name == null)
				throw new ArgumentNullException(nameof(name));

			var fileInformation = file as FileInformation;
			if (!(file is FileInformation))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(file));

			var lda = fileInformation.Lda;
			var fileName = fileInformation.FileName;
			var fileType = fileInformation.FileType;
			var ldaArchive = lda.LDAArchive;
			// The key is built the same way CopySupplementProperties builds it, from the
			// GetFileArea folder, a backslash and the file name, so both methods find the same
			// supplement.
			var path = string.Format(CultureInfo.InvariantCulture, @"{0}\{1}", LDAPreview.GetFolderName(GetFileArea(fileType)), fileName);

			LDASupplement ldaSupplement = null;
			foreach (var ls in ldaArchive.Supplements)
			{
				if (string.Compare(ls.Path, path, StringComparison.OrdinalIgnoreCase) == 0)
				{
					ldaSupplement = ls;
					break;
				}
			}
			if (ldaSupplement == null)
			{
				ldaSupplement = ldaArchive.CreateChild<LDASupplement>();
				// A new supplement gets its path from the file name and area through SetPath, not
				// from the string built above.
				ldaSupplement.SetPath(fileName, GetFileArea(fileType));
			}
			LDAProperty ldaProperty = null;
			ldaProperty = ldaSupplement.GetProperty(name);

			if (ldaProperty == null)
			{
				ldaProperty = ldaSupplement.CreateChild<LDAProperty>();
				ldaProperty.Name = name;
			}
			// The value is written as passed, including null; only name is null-checked.
			ldaProperty.Value = value;

			tracing.LeaveService();
		}

		/// <summary>
		/// Reads a supplement property by file name from the device application's archive; unlike
		/// SetSupplement, the caller gives no file type, so matching cannot use the area.
		/// </summary>
		public string GetSupplement(IDeviceApplication deviceApplication, string fileName, string propertyName)
		{
			tracing.EnterService(deviceApplication, fileName, propertyName);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var ldaArchive = deviceFile.Lda.LDAArchive;
			var value = string.Empty;

			foreach (var ldaSupplement in ldaArchive.Supplements)
			{
				// Matching compares the whole path or its trailing file name segment, and the area
				// is not considered. The first supplement that matches the name wins. If nothing
				// matches, the result is an empty string.
				if (string.Equals(ldaSupplement.Path, fileName, StringComparison.OrdinalIgnoreCase) ||
					ldaSupplement.Path.EndsWith(@"\" + fileName, StringComparison.OrdinalIgnoreCase))
				{
					// The result is whatever GetPropertyValue returns for the first match; the
					// empty-string default applies only when no supplement matches.
					value = ldaSupplement.GetPropertyValue(propertyName);
					break;
				}
			}
			tracing.LeaveService(value);
			return value;
		}

		/// <summary>
		/// Saves to file and makes it the model's current file; passing no format leaves the
		/// archive format as it already is in the archive.
		/// </summary>
		public void Save(IDeviceApplication deviceApplication, FileInfo file, ModificationToolData modificationToolData)
		{
			tracing.EnterService(deviceApplication, file, modificationToolData);
			Save(deviceApplication, file, modificationToolData, false, null);
			tracing.LeaveService();
		}

		/// <summary>
		/// Same as the previous overload, but also writes archiveFormat into the archive
		/// information when it is not null.
		/// </summary>
		public void Save(IDeviceApplication deviceApplication, FileInfo file, ModificationToolData modificationToolData, Version archiveFormat)
		{
			Save(deviceApplication, file, modificationToolData, false, archiveFormat);
		}

		/// <summary>
		/// Saves a copy into the system temporary directory under a new GUID name with the .lda
		/// extension and returns it. The model's File stays unchanged, but tool stamping, version
		/// increments and the embedded loader configuration still modify the in-memory archive.
		/// </summary>
		public FileInfo SaveTemporary(IDeviceApplication deviceApplication, ModificationToolData modificationToolData)
		{
			tracing.EnterService(deviceApplication, modificationToolData);
			var file = new FileInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName, Guid.NewGuid() + ".lda"));
			Save(deviceApplication, file, modificationToolData, true, null);
			tracing.LeaveService(file);
			return file;
		}

		/// <summary>
		/// Temporary save to a caller-chosen path with an optional archive format; as with the
		/// other temporary save, the model's File is not switched to this path.
		/// </summary>
		public void SaveTemporary(IDeviceApplication deviceApplication, FileInfo file, ModificationToolData modificationToolData, Version archiveFormat)
		{
			tracing.EnterService(deviceApplication, file, modificationToolData, archiveFormat);
			Save(deviceApplication, file, modificationToolData, true, archiveFormat);
			tracing.LeaveService();
		}

		/// <summary>
		/// Rebuilds connection settings from the tooling communication path and returns null when
		/// the archive has none. A null deviceApplication fails the type test and raises
		/// ArgumentException, not ArgumentNullException.
		/// </summary>
		public ConnectionInformation GetConnection(IDeviceApplication deviceApplication)
		{
			tracing.EnterService(deviceApplication);
			ConnectionInformation returnValue = null;
			var ldaDeviceApp = deviceApplication as Model.DeviceApplication;
			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var communicationPath = ldaDeviceApp?.Lda?.LDAXml?.Tooling?.CommunicationPath;

			if (communicationPath != null)
			{
				string username = null;
				string password = null;

				// Credentials are optional: without an authentication element the user name and
				// password stay null; otherwise the stored password is decrypted with Decrypt
				// before it is returned.
				if (communicationPath.Authentication != null)
				{
					username = communicationPath.Authentication.UserName;
					password = Decrypt(communicationPath.Authentication.Password);
				}

				returnValue = new ConnectionInformation(communicationPath.Connection, communicationPath.Channel, username, password);
			}
			tracing.LeaveService(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Writes connection settings into the XML, creating the tooling and communication path
		/// elements as needed; if the archive has no XML, the method returns without changes.
		/// </summary>
		public void SetConnection(IDeviceApplication deviceApplication, ConnectionInformation connection)
		{
			tracing.EnterService(deviceApplication, connection);
			var ldaDeviceApp = deviceApplication as Model.DeviceApplication;

			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));
			var ldaXml = ldaDeviceApp?.Lda?.LDAXml;

			if (ldaXml == null)
				return;

			if (ldaXml.Tooling == null)
			{
				// The new element is not kept in a variable; the next line reads it back through
				// ldaXml.Tooling.
				ldaXml.CreateChild<LDATooling>();
			}

			var comPath = ldaXml.Tooling.CommunicationPath;
			if (comPath == null)
			{
				comPath = ldaXml.Tooling.CreateChild<LDACommunicationPath>();
			}
			comPath.Channel = connection.ChannelId;
			comPath.Connection = connection.ConnectionId;
			var auth = comPath.Authentication;
			// An authentication element is kept only when the user name or the password is
			// non-empty, and the password is stored encrypted. If both are null or empty, any
			// existing element is removed. For example, user "op" with an empty password keeps the
			// element and stores Encrypt of that empty password.
			if (!string.IsNullOrEmpty(connection.UserName) ||
				!string.IsNullOrEmpty(connection.Password))
			{
				if (auth == null)
					auth = comPath.CreateChild<LDAAuthentication>();
				auth.UserName = connection.UserName;
				auth.Password = Encrypt(connection.Password);
			}
			else
			{
				if (auth != null)
					comPath.RemoveChild(auth);
			}

			tracing.LeaveService();
		}

		/// <summary>
		/// Removes the whole communication path, credentials included, so a later GetConnection
		/// returns null; archives without XML or without a path are left as they are.
		/// </summary>
		public void RemoveConnection(IDeviceApplication deviceApplication)
		{
			tracing.EnterService(deviceApplication);
			var ldaDeviceApp = deviceApplication as Model.DeviceApplication;

			if (!(deviceApplication is Model.DeviceApplication))
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));
			var ldaXml = ldaDeviceApp?.Lda?.LDAXml;
			if (ldaXml == null)
				return;

			if (ldaXml.Tooling?.CommunicationPath != null)
			{
				ldaXml.Tooling.RemoveChild(ldaXml.Tooling.CommunicationPath);
			}

			tracing.LeaveService();
		}

		/// <summary>
		/// Each call creates a new PasswordProvider; Encrypt and Decrypt are the pair SetConnection
		/// and GetConnection use for the stored password.
		/// </summary>
		public string Encrypt(string value)
		{
			var provider = new PasswordProvider();
			return provider.Encrypt(value);
		}

		public string Decrypt(string value)
		{
			var provider = new PasswordProvider();
			return provider.Decrypt(value);
		}

		#endregion public functions

		#region private functions

		/// <summary>
		/// Saves the current device file to the given file path. All data will be saved as well.
		/// </summary>
		/// <param name="file">The new lda file to save the device file to</param>
		/// <param name="modificationToolData">tool data of the tool that started the Save-process</param>
		/// <param name="saveTemporary">If true, the file will be saved as a temporary file. The current file will not be changed then.</param>
		/// <param name="archiveFormat">archive format version of saved file. Null sets archive format version to default version</param>
		private void Save(IDeviceApplication deviceApplication, FileInfo file, ModificationToolData modificationToolData, bool saveTemporary, Version archiveFormat)
		{
			// Validation runs first, so invalid arguments leave the archive untouched. The steps
			// then run in a fixed order: metadata stamping and version increments, archive format,
			// parameter sort, loader configuration, and finally the write to disk, so every change
			// made here is included in the written file.
			tracing.EnterMethod(deviceApplication, file, modificationToolData, saveTemporary);
			if (deviceApplication == null)
				throw new ArgumentNullException(nameof(deviceApplication));

			if (file == null)
				throw new ArgumentNullException(nameof(file));

			var deviceFile = deviceApplication as Model.DeviceApplication;
			if (deviceFile == null)
				throw new ArgumentException(Resources.ArgumentInvalidType, nameof(deviceApplication));

			var lda = deviceFile.Lda;
			if (modificationToolData != null)
			{
				// Created is true only for archives made by CreateDeviceApplication. Those get the
				// tool name, version and optional information text in the creation sections of the
				// archive information and, when XML is present, of the document information.
				if (deviceFile.Created)
				{
					lda.LDAArchive.ArchiveInformation.Creation.Tool = modificationToolData.ToolName;
					lda.LDAArchive.ArchiveInformation.Creation.ToolVersion = modificationToolData.ToolVersion.ToString();
					if (!string.IsNullOrEmpty(modificationToolData.ToolInformation))
					{
						lda.LDAArchive.ArchiveInformation.Creation.Text = modificationToolData.ToolInformation;
					}

					if (lda.LDAXml != null)
					{
						lda.LDAXml.DocumentInformation.Creation.Tool = modificationToolData.ToolName;
						lda.LDAXml.DocumentInformation.Creation.ToolVersion = modificationToolData.ToolVersion.ToString();
						if (!string.IsNullOrEmpty(modificationToolData.ToolInformation))
						{
							lda.LDAXml.DocumentInformation.Creation.Text = modificationToolData.ToolInformation;
						}
					}
				}
				else
				{
					var modifyArchive = lda.LDAArchive.ArchiveInformation.CreateChild<LDADocumentModification>("Modification");
					modifyArchive.DateTime = DateTime.Now.ToString(new DateTimeFormatInfo().SortableDateTimePattern, CultureSettings.InvariantSettings);
					modifyArchive.Author = Environment.UserName;
					SetModificationData(modifyArchive, modificationToolData);

					var archiveVersion = lda.LDAArchive.ArchiveInformation.ArchiveVersion;
					lda.LDAArchive.ArchiveInformation.ArchiveVersion =
						new Version(archiveVersion.Major, archiveVersion.Minor, archiveVersion.Build, archiveVersion.Revision + 1);

					var ldaDocModif = lda.LDAXml.DocumentInformation.CreateChild<LDADocumentModification>("Modification");
					ldaDocModif.DateTime = DateTime.Now.ToString(new DateTimeFormatInfo().SortableDateTimePattern, CultureSettings.InvariantSettings);
					ldaDocModif.Author = Environment.UserName;
					SetModificationData(ldaDocModif, modificationToolData);
					var docVersion = lda.LDAXml.DocumentInformation.DocumentVersion;
					lda.LDAXml.DocumentInformation.DocumentVersion =
						new Version(docVersion.Major, docVersion.Minor, docVersion.Build, docVersion.Revision + 1);
				}
			}

			if (archiveFormat != null)
			{
				deviceFile.Lda.LDAArchive.ArchiveInformation.ArchiveFormat = archiveFormat;
			}

			// Parameter values are sorted before writing, so the saved order comes from
			// SortChildElements rather than from insertion order.
			if (deviceFile.Lda.LDAXml?.ParameterValues != null)
			{
				deviceFile.Lda.LDAXml.ParameterValues.SortChildElements();
			}

			// The loader configuration attached with AddLoaderConfigurationFile is serialized and
			// added as a Data file right before the write.
			if (deviceFile.LoaderConfiguration != null)
			{
				WriteToDeviceApplication(deviceFile.LoaderConfiguration, deviceFile);
			}

			lda.Save(file);

			if (saveTemporary == false)
			{
				// in case of saving a temporary file the current file may not be changed!!!
				deviceFile.File = file;
			}
			tracing.LeaveMethod();
		}

		/// <summary>
		/// Sets modification data to the document information element.
		/// </summary>
		/// <param name="ldaDocumentIModification">the document modification element</param>
		/// <param name="toolData">tool data to be set</param>
		private static void SetModificationData(LDADocumentModification ldaDocumentIModification, ModificationToolData toolData)
		{
			// Copies the tool name, version text and information text into a modification element;
			// with null tool data, the element is left as it was created.
			if (toolData == null)
				return;

			ldaDocumentIModification.Tool = toolData.ToolName;
			ldaDocumentIModification.ToolVersion = toolData.ToolVersion.ToString();
			ldaDocumentIModification.Cdata = toolData.ToolInformation;
		}

		/// <summary>
		/// Copies the supplement properties from the source to the target archive for a given file and file area.
		/// </summary>
		/// <param name="source">source archive</param>
		/// <param name="target">target archive</param>
		/// <param name="fileName">file name</param>
		/// <param name="fileArea">file area</param>
		private static void CopySupplementProperties(LDA source, LDA target, string fileName, FileArea fileArea)
		{
			// Looks for supplements whose path equals "area folder\file name", ignoring case, and
			// writes each of their properties into the target archive through UpdateSupplement; a
			// file without a supplement copies nothing.
			foreach (var supplement in source.LDAArchive.Supplements)
			{
				var path = string.Format(CultureSettings.InvariantSettings, @"{0}\{1}", LDAPreview.GetFolderName(fileArea), fileName);
				if (supplement.Path.Equals(path, StringComparison.OrdinalIgnoreCase))
				{
					foreach (var prop in supplement.Properties)
					{
						target.LDAArchive.UpdateSupplement(fileName, fileArea, prop.Name, prop.Value);
					}
				}
			}
		}

		/// <summary>
		/// Writes the content representation of the loader configuration to the device application file.
		/// </summary>
		/// <param name="loaderConfigurationFile">The loader configuration file instance.</param>
		/// <param name="deviceApplicationFile">The device application file instance.</param>
		private void WriteToDeviceApplication(ILoaderConfiguration loaderConfigurationFile, IDeviceApplication deviceApplicationFile)
		{

			// Serializes the loader configuration with the static
			// LoaderConfigurationFileBuilder.ToArray and stores it in the Data area, which maps to
			// Shared, under LoaderConfigurationFileName; a null result adds no file.
			var byteArray = LoaderConfigurationFileBuilder.ToArray(loaderConfigurationFile as LoaderConfiguration);

			if (byteArray != null)
			{
				AddFile(deviceApplicationFile, byteArray, FileType.Data, LoaderConfigurationFileName);
			}
		}

		/// <summary>
		///  Converts a FileType to a FileArea type
		/// </summary>
		/// <param name="fileType">Filetype to be converted</param>
		/// <returns>FileArea</returns>
		private static FileArea GetFileArea(FileType fileType)
		{
			// Fixed mapping used by every file operation here: Data to Shared, Symbols to Symbol,
			// Documents to Image, and any other FileType value falls through to Passive.
			switch (fileType)
			{
				case FileType.Data:
					return FileArea.Shared;
				case FileType.Symbols:
					return FileArea.Symbol;
				case FileType.Documents:
					return FileArea.Image;
				default:
					return FileArea.Passive;
			}
		}

		#endregion private functions

		/// <summary>
		/// Trace channel from SystemManager, used for the enter and leave records around the public
		/// methods.
		/// </summary>
		private readonly ITracing tracing;
		/// <summary>
		/// Name under which Save stores the serialized loader configuration in the Shared area.
		/// </summary>
		private const string LoaderConfigurationFileName = @"ProjectExportList.xml";
	}
}
