/*
 * Wraps one gdc parameter file on disk as application data. The constructor reads the file through
 * the parameter file manager into a dictionary keyed by ApplicationDataIndex and sets Source (Pdb,
 * Xlp or Unknown) from the recorded description name. For pdb-based files it then imports matching
 * pdb packages from the same folder and reloads the description index when one was newly
 * installed. GetDataText, the display list behind FileInfo and the pdb id check in Addable all
 * read that dictionary, so it has to be filled before them. HasExcludeMotorParameter is fixed
 * once, in the constructor, by looking up code 58 in the matching ldp description.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Model.Packages;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Packages;
using Xceed.FileSystem;
using Unity;
using DorsaVo;

using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Model.DeviceApplication;


namespace Lanrovel.Implementations.ApplicationData
{
  public class GdcParameterData : IApplicationDataFileGdc, IApplicationDataFile, IApplicationDataParameterChangeable
  {
    #region fields

    /// <summary>
    /// Filled by the constructor; DataType hands out this same instance, so callers see these
    /// values.
    /// </summary>
    private readonly ApplicationDataType dataType = new ApplicationDataType();

    private IParameterFileManager parameterFileManager;

    private IPackageManager packageManager;



    private IModuleRepository moduleRepository;

    /// <summary>
    /// Returned by NumberOfAppearance: one gdc file per data set.
    /// </summary>
    private const int NumberOfGdcParameterData = 1;

    /// <summary>
    /// Shared state of the class: created fresh in SetFileData and read by GetDataText,
    /// GetFileInfoData and CheckIfOldStylePdbIsAvailable. It stays empty when the file is missing
    /// or no parameter file manager can be obtained.
    /// </summary>
    private IDictionary<ApplicationDataIndex, string> data;

    #endregion

    #region constructor, destructor

    public GdcParameterData(string fileName)
    {
      // Order matters: SetFileData sets Source and fills data, which both
      // CheckIfOldStylePdbIsAvailable and IsC58Writable depend on.
      this.FullFileName = fileName;
      this.DataType.Name = "GDC parameter data file";
      this.DataType.Index = ApplicationIndexes.GdcParameterFile;
      this.DataType.InternalIndex = ApplicationIndexes.GdcParameterFile;
      this.DataType.Extension = "gdc";

      // Defaults that SetFileData overwrites when the file can be read and its description name or
      // default setting says otherwise.
      Source = GdcDataSource.Unknown;
      LoadLanrovelDefault = null;

      this.SetFileData(fileName);
      
      // The description index is reloaded only when a package was newly installed, so
      // IsC58Writable below can find the new description.
      if (CheckIfOldStylePdbIsAvailable())
      {
        IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
        if (descriptionManager != null)
          descriptionManager.LoadDescriptionIndex();
      }
      // For Xlp or Unknown sources HasExcludeMotorParameter keeps its default of false.
      if (Source == GdcDataSource.Pdb)
        this.HasExcludeMotorParameter = this.IsC58Writable;
      //LDP not relevant for this check
    }

    #endregion

    #region properties

    /// <summary>
    /// Unity can set this through the Dependency attribute. If it is still null, the getter asks
    /// SystemManager to inject services into this object, and returns null when resolution fails;
    /// SetFileData then reads nothing.
    /// </summary>
    [Dependency]
    public IParameterFileManager ParameterFileManager
    {
      get
      {
        if (this.parameterFileManager == null)
        {
          try
          {
            // Inject the required services
            SystemManager.InjectServices(this);
          }
          catch (ResolutionFailedException)
          {
            // Unity container may not yet be initialized.
            return null;
          }
        }

        // Return the ParameterFileManager
        return this.parameterFileManager;
      }
      set
      {
        this.parameterFileManager = value;
      }
    }

    /// <summary>
    /// Resolved on first use and cached; if GetService yields null, the lookup is repeated on the
    /// next access.
    /// </summary>
    protected IPackageManager PackageManager
    {
      get { return this.packageManager ?? (this.packageManager = SystemManager.GetService<IPackageManager>()); }
    }

    protected IModuleRepository ModuleRepository
    {
      get { return this.moduleRepository ?? (this.moduleRepository = SystemManager.GetService<IModuleRepository>()); }
    }

    public GdcDataSource Source { get; internal set; }

    public bool? LoadLanrovelDefault { get; internal set; }

    /// <summary>
    /// A one-element collection holding the file path, or null when no file name is set.
    /// </summary>
    public Engineering.IReadOnlyCollection<string> ApplicationDataFiles
    {
      get
      {
        if (!string.IsNullOrEmpty(this.FullFileName))
          return new ReadOnlyCollection<string>(new[] { this.FullFileName });
        return null;
      }
    }

    /// <summary>
    /// Same rule as ApplicationDataFiles, with the path wrapped in a DiskFile.
    /// </summary>
    public Engineering.IReadOnlyCollection<AbstractFile> ApplicationDataAbstractFiles
    {
      get
      {
        if (!string.IsNullOrEmpty(this.FullFileName))
          return new ReadOnlyCollection<AbstractFile>(new AbstractFile[] { new DiskFile(this.FullFileName) });
        return null;
      }
    }

    /// <summary>
    /// A gdc file carries no safety data, so there is nothing to list.
    /// </summary>
    public IDictionary<AbstractFile, string> SafetyDataAbstractFiles
    {
      get { return null; }
    }

    #endregion

    #region IApplicationDataFile

    public int NumberOfAppearance
    {
      get
      {
        return GdcParameterData.NumberOfGdcParameterData;
      }
    }

    public string FullFileName { get; set; }

    public ApplicationDataType DataType
    {
      get { return this.dataType; }
    }

    /// <summary>
    /// This function will check if all the data that will be download together with the gdc file is compatible.
    /// </summary>
    /// <param name="applicationDataFiles">All the data that will be downloaded together with this gdc file.</param>
    public IResult<int> Addable(IApplicationDataSet applicationDataFiles)
    {
      // A null result means no objection here, the same as the result when every file passes the
      // loop.
      if (applicationDataFiles == null)
        return null;

      // Shared by every result. It is filled only for code 5003, with the bin file's pdb id at [0]
      // and the gdc's at [1], both normalised by FormatPdbId.
      string[] parameters = new string[2];
      // The first file that triggers a rule decides the returned code, so the order of Content
      // matters when several rules apply.
      foreach (var file in applicationDataFiles.Content)
      {
        //Skip gdc files from the check. We can only download one at the same time.
        if (file.Equals(this))
          continue;

        // Reject download if application data contains SCD, SCT or SSO data.
        if (file.DataType.Index == ApplicationIndexes.SocInterconnection)
          return new Result<int>(2, parameters);

        // Reject download if application data contains another gdc file.
        if (file.DataType.Index == ApplicationIndexes.GdcParameterFile)
          return new Result<int>(6, parameters);

        // Reject download if pdb id of bin file does not fit to pdb id of the gdc.
        if (file.DataType.Index == ApplicationIndexes.Parameter)
        {
          // Files with the Parameter index are cast to IApplicationDataFileBin to reach their
          // device description; bin files without one are not checked.
          IDeviceDescription desc = ((IApplicationDataFileBin)file).DeviceDescription;
          if (desc != null)
          {
            var lxd = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(desc);
            string pdbId2 = lxd.Device.EnclosingLXD.DescriptionInformation.PDBID;

            // Both ids pass through FormatPdbId and are compared ignoring case, so a leading PDB,
            // trailing blanks and a version tail past 14 characters do not cause a mismatch.
            if (string.Compare(FormatPdbId(GetDataText(ApplicationDataIndex.GdcPdbIDFull)), FormatPdbId(pdbId2), StringComparison.OrdinalIgnoreCase) != 0)
            {
              parameters[0] = FormatPdbId(pdbId2);
              parameters[1] = FormatPdbId(GetDataText(ApplicationDataIndex.GdcPdbIDFull));
              return new Result<int>(5003, parameters);
            }
          }
        }
      }
      return null;
    }

    public bool SomethingAddable(IApplicationDataSet applicationDataFiles)
    {
      // With no set there is nothing that could block the download.
      if (applicationDataFiles == null)
        return true;
      // Works on a copy, so removing this gdc does not change the caller's set.
      var otherFiles = new List<IApplicationDataFile>(applicationDataFiles.Content);
      otherFiles.Remove(this);
      // Ssk files set has8400. The result is false when an Ssk file is present or when a Parameter
      // and an Lxd file are both present. Example: {gdc, bin, lxd} gives false, while {gdc, bin}
      // gives true.
      bool has8400 = false;
      bool hasParameter = false;
      bool hasLxd = false;
      foreach (var file in otherFiles)
      {
        if (file.DataType.Index == ApplicationIndexes.Ssk)
          has8400 = true;
        if (file.DataType.Index == ApplicationIndexes.Lxd)
          hasLxd = true;
        if (file.DataType.Index == ApplicationIndexes.Parameter)
          hasParameter = true;
      }
      //Bin file, Lxd file included (maybe more then one). 8400 will not work with old gdc files. We dont know the parameter setting.
      if (has8400 || (hasParameter && hasLxd))
        return false;

      //When we only add a bin this state is triggered. We cant send only a bin file and no gdc file. So we need to make sure
      //to send the gdc in this case, by saying one thing is adddeble set addable to true (so we do a download of the complete set).
      return true;
    }

    #endregion

    #region IApplicationFileGdc

    /// <summary>
    /// Defaults to true whenever it cannot decide: empty name, unusable path, a name not ending in
    /// .pdb, no matching description, or no device or code list. It returns false only for a
    /// matching description whose code 58 is missing, cannot be resolved or is not granted write
    /// access.
    /// </summary>
    private bool IsC58Writable
    {
      get
      {
        var lxdService = SystemManager.GetService<ILxdDescriptionManager>();
        var descRepo = SystemManager.GetService<IDescriptionManager>();

        var rawPdbName = GetDataText(ApplicationDataIndex.GdcPDBName);
        if (string.IsNullOrEmpty(rawPdbName))
          return true;

        // if there is no bin-File, use lxd/ldp-file instead (as upload from device)
        // (in this case DataIndex contains a string with "pdb / lxd"). 
        // take only the first path into account.
        var parts = rawPdbName.Split(new[] { " / " }, StringSplitOptions.RemoveEmptyEntries);
        string realPath = rawPdbName;
        if (parts.Length > 0)
          realPath = parts[0];

        // The FileInfo constructor throws on malformed paths; such a name is treated as writable.
        FileInfo pdbFileinfo;
        try
        {
          pdbFileinfo = new FileInfo(realPath);
        }
        catch (Exception)
        {
          return true;
        }

        if (string.IsNullOrEmpty(pdbFileinfo.Name) || !pdbFileinfo.Name.EndsWith(".pdb", StringComparison.OrdinalIgnoreCase))
          return true;

        // Example: "DeFoo.pdb" gives ldpFilename "defoo.ldp" and the alternative had "enfoo.ldp";
        // a name not starting with De leaves had empty, so only ldpFilename is matched.
        var ldpFilename = pdbFileinfo.Name.ToLower(CultureInfo.InvariantCulture).Replace(".pdb", ".ldp");
        var had = string.Empty;
        if (ldpFilename.StartsWith("De", StringComparison.OrdinalIgnoreCase))
          had = "en" + ldpFilename.Substring(2);

        // Only the first description whose name matches decides; any later matches are never
        // looked at.
        foreach (var desc in descRepo.DeviceDescriptions)
        {
          if ((string.Compare(desc.Name, ldpFilename, StringComparison.OrdinalIgnoreCase) == 0)
            || (!string.IsNullOrEmpty(had) && string.Compare(desc.Name, had, StringComparison.OrdinalIgnoreCase) == 0))
          {
            descRepo.ResolvePreview(desc);

            var lxd = lxdService.GetLxd(desc);
            if (lxd.Device == null || lxd.Device.CodeList == null)
              return true;

            var c58 = lxd.Device.CodeList.GetCode(58);
            if (c58 == null)
              return false;

            var elements = LXDServiceProvider.ResolveTemplateElement<LXDCodeAttributes>(c58);
            if (elements == null)
              return false;

            // Both flags must be true; an attribute set that leaves write access unspecified
            // counts as not writable.
            if (elements.HasAccessWrite && elements.AccessWrite)
              return true;

            return false;
          }
        }

        return true;
      }
    }

    #endregion

    #region IDataFileGdc

    /// <summary>
    /// A new collection is built from data on each access.
    /// </summary>
    public Engineering.IReadOnlyCollection<IApplicationFileDisplayData> FileInfo
    {
      get
      {
        return this.GetFileInfoData();
      }
    }
    
    #endregion

    #region IParameterDataFile

    public bool FileState { get; set; }

    public int FileStateErrorIndex { get; set; }


    public bool HasPassword
    {
      get; set;
    }

    public string Password
    {
      get; set;
    }

    public bool RequiresLoaderPassword
    {
      get; set;
    }

    /// <summary>
    /// Fixed to false: a gdc file holds no safety data.
    /// </summary>
    public bool LdaHasSocSafetyData => false;

    public bool SafetyFilesConfigured => false;

    public bool HasLoaderPassword { get; set; }

    public byte[] LoaderPassword { get; set; }

    /// <summary>
    /// Always reports compatible or unknown; no version check is made for gdc files.
    /// </summary>
    public VersionInCompatibleReasons CurrentVersionDoesNotSupportThisDownload
    {
      get { return VersionInCompatibleReasons.CompatibleOrUnknown; }
    }

    #endregion
    #region IApplicationDataFileTemp

    public DiskFolder TemporaryFolder { get; set; }

    #endregion
    #region IApplicationDataGdc

    /// <summary>
    /// Returns null both when data was never created and when the index has no entry. Addable
    /// passes this result straight to FormatPdbId.
    /// </summary>
    public string GetDataText(ApplicationDataIndex index)
    {
      string text;
      if (this.data != null && this.data.TryGetValue(index, out text))
      {
        return text;
      }
      return null;
    }

    #endregion

    #region IApplicationDataParameterChangeable

    /// <summary>
    /// Only an Xlp source is reported as not changeable; Pdb and Unknown sources are changeable.
    /// </summary>
    public ParameterChangeTypes ParameterChangeable
    {
      get
      {
        //While valueset is the the value set has no effect on the target system, while on all other cases it is relevant.
        if (Source == GdcDataSource.Xlp)
          return ParameterChangeTypes.NotChangeable;
        else
          return ParameterChangeTypes.Changeable;
      }
    }

    /// <summary>
    /// True exactly when the source is not Xlp.
    /// </summary>
    public bool HasExcludeCommunicationParameter
    {
      get { return ParameterChangeable == ParameterChangeTypes.Changeable; }
    }

    public bool HasExcludeMotorParameter { get; internal set; }     //true if c58 of the pdb is writable

    public bool ExcludeCommunicationParameter { get; set; }

    public bool ExcludeMotorParameter { get; set; }

    #endregion
    #region private methods

    /// <summary>
    /// data is replaced first, so it is non-null even when the method returns early for a missing
    /// file and Source stays Unknown.
    /// </summary>
    private void SetFileData(string fileName)
    {
      this.data = new Dictionary<ApplicationDataIndex, string>();
      FileInfo info = new FileInfo(fileName);
      if (info.Exists == false)
      {
        return;
      }
      // Reading this property may trigger service injection; if it yields null, no entries are
      // added.
      if (this.ParameterFileManager != null)
      {
        this.data.Add(ApplicationDataIndex.GdcFileName, info.Name);
        this.data.Add(ApplicationDataIndex.GdcFilePath, info.FullName);
        DateTime creationTime = File.GetCreationTime(info.FullName);
        // Day, month, year, hour and minute are zero-padded to 2, 2, 4, 2 and 2 digits, so day 5
        // becomes 05 and hour 9 becomes 09.
        string text = string.Format(CultureSettings.RegionalSettings, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}", new object[]
        {
          creationTime.Day,
          creationTime.Month,
          creationTime.Year,
          creationTime.Hour,
          creationTime.Minute
        });
        this.data.Add(ApplicationDataIndex.GdcFileDate, text);
        IParameterFileInfo parameterFileInfo = this.ParameterFileManager.ReadParameterFile(info);

        this.data.Add(ApplicationDataIndex.GdcDescriptionTitle, parameterFileInfo.Name);
        this.data.Add(ApplicationDataIndex.GdcPdbIDFull, parameterFileInfo.PdbId);
        this.data.Add(ApplicationDataIndex.GdcPDBName, parameterFileInfo.PdbName);
        this.data.Add(ApplicationDataIndex.GdcParameterCount, parameterFileInfo.ParameterValueCount.ToString(CultureInfo.InvariantCulture));

        // The checks run in order and match the bare suffix with no dot, ignoring case. A name
        // ending in "ldp" gives Xlp and one ending in "pdb" gives Pdb. Only when neither matches
        // does a title containing 8400 or 9400 set Xlp.
        if (parameterFileInfo.PdbName.EndsWith("ldp", StringComparison.OrdinalIgnoreCase))
          Source = GdcDataSource.Xlp;

        if (parameterFileInfo.PdbName.EndsWith("pdb", StringComparison.OrdinalIgnoreCase))
          Source = GdcDataSource.Pdb;

        if (Source == GdcDataSource.Unknown)
        {
          if (parameterFileInfo.Name.Contains("8400") || parameterFileInfo.Name.Contains("9400"))
            Source = GdcDataSource.Xlp;
        }

        // When the file carries no setting, LoadLanrovelDefault stays null and no entry is added,
        // so the display list omits it.
        if (parameterFileInfo.LoadLanrovelDefaultSetting.HasValue)
        {
          if (parameterFileInfo.LoadLanrovelDefaultSetting.Value)
          {
            LoadLanrovelDefault = true;
            this.data.Add(ApplicationDataIndex.GdcLoadLanrovelDefault, "1");
          }
          else
          {
            LoadLanrovelDefault = false;
            this.data.Add(ApplicationDataIndex.GdcLoadLanrovelDefault, "0");
          }
        }
      }
    }

    /// <summary>
    /// Imports and installs the pdb package found next to the gdc file that matches the pdb of the gdc.
    /// Returns true when a package was newly installed, so the description index has to be reloaded.
    /// </summary>
    private bool CheckIfOldStylePdbIsAvailable()
    {
      // Works only for Pdb sources and only when the path, pdb name and pdb id were all read from
      // the file.
      if (this.Source != GdcDataSource.Pdb)
        return false;

      if (!this.data.ContainsKey(ApplicationDataIndex.GdcFilePath))
      {
        return false;
      }
      if (!this.data.ContainsKey(ApplicationDataIndex.GdcPDBName))
      {
        return false;
      }
      if (!this.data.ContainsKey(ApplicationDataIndex.GdcPdbIDFull))
      {
        return false;
      }

      // Only the pdb files in the folder of the gdc are taken into account.
      FileInfo fileInfo = new FileInfo(this.data[ApplicationDataIndex.GdcFilePath]);
      if (fileInfo.Directory != null)
      {
        bool isChanged = false;
        // The folder may contain several pdb files, test them all:
        foreach (FileInfo pdbFileInfo in fileInfo.Directory.GetFiles("*.pdb"))
        {
          // check, if this pdb-file is matching the required *.pdb file, we have found in the gdc:
          // Drive\ID=PDB8400SPV019DE04
          // Drive\DescName=CAN.8400-StateController
          // Drive\DescPath=8400_STC.200\CAN.8400-StateController.ldp

          if (this.data[ApplicationDataIndex.GdcPDBName].Contains(pdbFileInfo.Name) )
          {
            string pdbId = GetPdbIdPParser(pdbFileInfo);
            // The id read from the pdb must equal the gdc's id exactly and case-sensitively;
            // unlike Addable, no FormatPdbId normalisation is applied here.
            if (!string.IsNullOrEmpty(pdbId) && string.CompareOrdinal(pdbId, this.data[ApplicationDataIndex.GdcPdbIDFull]) == 0)
            {
              // import the package; if it is not installed yet, install it:

              if (pdbFileInfo.DirectoryName == null)
                continue;

              // Each matching pdb gets a new package with a fresh Guid and version 1.0 before
              // import.
              IPackage pck = this.PackageManager.CreatePackage(Guid.NewGuid(), new Version(1, 0));
              IImportResult result = this.PackageManager.Import(pck, pdbFileInfo);

              // Updated records nothing. ImportFailed records the error message if there is one.
              // Any other result records the package name when it is already installed; otherwise
              // it installs the package, records the install result or the pdb file name, and
              // marks the index as needing a reload.
              switch (result.Result)
              {
                case ImportResult.Updated:
                  break;  // OK
                case ImportResult.ImportFailed:
                  if (!string.IsNullOrEmpty(result.ErrorMessage))
                    this.data.Add(ApplicationDataIndex.GdcDescriptionMdcsInstallSource, result.ErrorMessage);
                  break;
                default:
                  if (this.ModuleRepository.GetInstallationState(pck).IsInstalled)
                  {
                    this.data.Add(ApplicationDataIndex.GdcDescriptionMdcsInstallSource, pck.Manifest.Name);
                  }
                  else
                  {
                    // try to install, when just imported:
                    string installResult = this.ModuleRepository.InstallPackage(pck, pdbFileInfo.FullName);
                    this.data.Add(ApplicationDataIndex.GdcDescriptionMdcsInstallSource,
                      string.IsNullOrEmpty(installResult) ? pdbFileInfo.Name : installResult);
                    isChanged = true;
                  }
                  break;
              }
            }
          }
        }

        return isChanged;
      }

      return false;
    }

    /// <summary>
    /// Reads lines until one of three stops: an empty line or end of file, a line exactly equal to
    /// Drive, or a line containing ID=PDB. The first two return null. The last returns the text
    /// between the first and second '=', e.g. "Drive\ID=PDB8400SPV019DE04" gives
    /// "PDB8400SPV019DE04". Any exception while reading also gives null.
    /// </summary>
    private static string GetPdbIdPParser(FileInfo pdbFile)
    {
      if (pdbFile.Exists)
      {
        try
        {
          TextReader tr = File.OpenText(pdbFile.FullName);
          string line;
          do
          {
            line = tr.ReadLine();

            if (string.IsNullOrEmpty(line))
              return null;

            if (line.Contains("ID=PDB"))
              return line.Split('=')[1];

          } while (string.CompareOrdinal(line, "Drive") != 0);

          // ...search until Entry behind Drive is reached.
        }
        catch (Exception)
        {
          return null;
        }
      }

      return null;
    }

    /// <summary>
    /// Entries appear in a fixed order: name, path, date, title, pdb name, pdb id, parameter count,
    /// install source, load default. Indexes without a stored value are left out.
    /// </summary>
    private ReadOnlyCollection<IApplicationFileDisplayData> GetFileInfoData()
    {
      List<IApplicationFileDisplayData> fileInfos = new List<IApplicationFileDisplayData>();
      if (this.data != null)
      {
        ApplicationFileDisplayData fileInfo = this.SetDataText(ApplicationDataIndex.GdcFileName);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcFilePath);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcFileDate);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcDescriptionTitle);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcPDBName);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcPdbIDFull);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcParameterCount);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcDescriptionMdcsInstallSource);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
        fileInfo = this.SetDataText(ApplicationDataIndex.GdcLoadLanrovelDefault);
        if (fileInfo != null)
        {
          fileInfos.Add(fileInfo);
        }
      }
      return new ReadOnlyCollection<IApplicationFileDisplayData>(fileInfos);
    }

    /// <summary>
    /// Returns null for an index with no entry; DataIndex holds the enum's integer value.
    /// </summary>
    private ApplicationFileDisplayData SetDataText(ApplicationDataIndex index)
    {
      ApplicationFileDisplayData fileInfo = new ApplicationFileDisplayData();
      string dataText;
      if (this.data.TryGetValue(index, out dataText))
      {
        fileInfo.DataText = dataText;
        fileInfo.DataIndex = (int)index;
        return fileInfo;
      }
      return null;
    }

    /// <summary>
    /// Only ids starting with PDB in any case are shortened; others are just trimmed at the end.
    /// Example: "PDBABCDEFGHIJKLMNOP" loses PDB to give 16 characters, which are cut to
    /// "ABCDEFGHIJKLMN".
    /// </summary>
    private static string FormatPdbId(string pdbid)
    {
      string outdata = pdbid;
      if (outdata.StartsWith("PDB", StringComparison.OrdinalIgnoreCase))
      {
        // skip PDB - 
        outdata = outdata.Remove(0, 3);

        if (outdata.Length > 14)  // cut off version when present (PDB89S01V021DEZ0) is limited to 14.
          outdata = outdata.Remove(14, outdata.Length - 14);
      }

      return outdata.TrimEnd();
    }

    #endregion
  }
}
