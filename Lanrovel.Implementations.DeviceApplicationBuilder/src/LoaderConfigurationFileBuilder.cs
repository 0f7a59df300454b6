/*
 * Builds, edits and serialises an XML loader configuration whose root is ProjectExportList. Create
 * starts a fresh document with Ident and Version children, and Open loads ProjectExportList.xml
 * from the firmware area of an application's LDA. The mutators then add or update child elements
 * and attributes in place on the document held by the LoaderConfiguration wrapper. Every public
 * method accepts the interface type but works only on a LoaderConfiguration and throws for any
 * other implementation. Write and ToArray save the document as it stands, so they reflect only the
 * mutator calls made before them.
 */
namespace Lanrovel.Implementations.DeviceApplicationBuilder
{
  using System;
  using System.IO;
  using System.Xml;
  using ElviLia;
  using Lanrovel.Implementations.DeviceApplicationBuilder.Model;
  using Lanrovel.Implementations.DeviceApplicationBuilder.Properties;
  using Lanrovel.Model.DeviceApplication;
  using Lanrovel.Services.DeviceApplication;
  using Xceed.FileSystem;

  /// <summary>
  /// Specialized builder for loader configuration files.
  /// </summary>
  internal class LoaderConfigurationFileBuilder : ILoaderConfigurationBuilder
  {
    #region Fields

    /// <summary>
    /// Resolves to "ProjectExportList.xml". The file name Open looks for is tied to the root
    /// element name, so renaming the element also renames the file.
    /// </summary>
    private const string ProjectExportListFileName = ProjectExportListElement + ".xml";

    private const string ProjectExportListElement = "ProjectExportList";
    private const string ApplicationElement = "Application";
    private const string CreditAttribute = "Credit";
    private const string FileVersionAttribute = "FileVersion";
    private const string VersionElement = "Version";
    private const string IdentElement = "Ident";
    /// <summary>
    /// On Ident this attribute holds the device's encoded type, and on Version it holds the
    /// device's version. Module slots add further attributes to the same two elements.
    /// </summary>
    private const string FirmwareAttribute = "Firmware";
    private const string ParamSetElement = "ParamSet";
    private const string MotorAttribute = "Motor";
    private const string CommunicationAttribute = "Communication";
    private const string ModuleSlot1Attribute = "ModuleSlot1";
    private const string ModuleSlot2Attribute = "ModuleSlot2";
    private const string MemoryModuleAttribute = "MemoryModule";
    private const string SafetyModuleAttribute = "SafetyModule";
    private const string SafetyFileElement = "Safety";
    private const string NameAttribute = "Name";
    private const string TransferNameAttribute = "TransferName";
    private const string LoaderPwdElement = "LoaderPwd";
    private const string IsUsedAttribute = "IsUsed";
    private const string SafeParamElement = "SafeParam";
    private const string DownloadAttribute = "Download";

    #endregion Fields

    #region Methods

    /// <inheritdoc />
    public ILoaderConfiguration Create(string deviceEncodedType, string deviceVersion)
    {
      XmlDocument document = new XmlDocument();
      XmlElement root = document.CreateElement(ProjectExportListElement);
      document.AppendChild(root);

      // Every document made here gets FileVersion "3.0", whereas Open keeps whatever value the
      // loaded file carries.
      root.SetAttribute(FileVersionAttribute, "3.0");

      // AddDeviceModule writes nothing unless both Ident and Version exist, so both are added up
      // front.
      XmlElement ident = document.CreateElement(IdentElement);
      root.AppendChild(ident);
      ident.SetAttribute(FirmwareAttribute, deviceEncodedType);

      XmlElement version = document.CreateElement(VersionElement);
      root.AppendChild(version);
      version.SetAttribute(FirmwareAttribute, deviceVersion);

      return new LoaderConfiguration(document);
    }

    /// <summary>
    /// Accepts only the concrete DeviceApplication model type, then delegates to the static LDA
    /// overload. The result is therefore null when the application holds no ProjectExportList.xml.
    /// </summary>
    public ILoaderConfiguration Open(IDeviceApplication deviceApplicationFile)
    {
      if (deviceApplicationFile == null)
      {
        throw new ArgumentNullException("deviceApplicationFile");
      }

      var file = deviceApplicationFile as global::Lanrovel.Implementations.DeviceApplicationBuilder.Model.DeviceApplication;
      if (file == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "deviceApplicationFile");
      }

      return Open(file.Lda);
    }

    /// <inheritdoc />
    public void AddDeviceModule(ILoaderConfiguration configurationFile, ModuleSlot slot, string encodedType, string version)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      LoaderConfiguration projectExportList = configurationFile as LoaderConfiguration;
      if (projectExportList == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      // Only direct children of the root are searched, and nothing is created here. If the
      // document, the root, Ident or Version is missing, the call returns without change or error.
      XmlElement identElement = projectExportList.Document?.DocumentElement?.SelectSingleNode(IdentElement) as XmlElement;
      XmlElement versionElement = projectExportList.Document?.DocumentElement?.SelectSingleNode(VersionElement) as XmlElement;
      if (identElement != null && versionElement != null)
      {
        string attribute = null;
        // A slot value not listed below leaves attribute null, and the method returns without
        // change. Example: slot B with encodedType "X" and version "1.2" sets ModuleSlot2="X" on
        // Ident and ModuleSlot2="1.2" on Version. Repeating the call for the same slot overwrites
        // both values.
        switch (slot)
        {
          case ModuleSlot.A:
            attribute = LoaderConfigurationFileBuilder.ModuleSlot1Attribute;
            break;
          case ModuleSlot.B:
            attribute = LoaderConfigurationFileBuilder.ModuleSlot2Attribute;
            break;
          case ModuleSlot.MemoryModule:
            attribute = LoaderConfigurationFileBuilder.MemoryModuleAttribute;
            break;
          case ModuleSlot.SafetyModule:
            attribute = LoaderConfigurationFileBuilder.SafetyModuleAttribute;
            break;
        }

        if (attribute != null)
        {
          identElement.SetAttribute(attribute, encodedType);
          versionElement.SetAttribute(attribute, version);
        }
      }
    }

    /// <summary>
    /// The motor and communication flags are attributes on one shared ParamSet element under the
    /// root.
    /// </summary>
    public void ExcludeMotorParameter(ILoaderConfiguration configurationFile, bool value)
    {
      SetExcludeParameter(configurationFile, value, LoaderConfigurationFileBuilder.MotorAttribute);
    }

    /// <summary>
    /// Reads back what ExcludeMotorParameter wrote and returns true only when the Motor attribute
    /// is "0". A missing root, ParamSet element or attribute yields false.
    /// </summary>
    public bool AreMotorParameterExcluded(ILoaderConfiguration configurationFile)
    {
      return GetExcludeParameter(configurationFile, LoaderConfigurationFileBuilder.MotorAttribute);
    }

    public void ExcludeCommunicationParameter(ILoaderConfiguration configurationFile, bool value)
    {
      SetExcludeParameter(configurationFile, value, LoaderConfigurationFileBuilder.CommunicationAttribute);
    }

    public bool AreCommunicationParameterExcluded(ILoaderConfiguration configurationFile)
    {
      return GetExcludeParameter(configurationFile, LoaderConfigurationFileBuilder.CommunicationAttribute);
    }

    /// <inheritdoc />
    public void ExcludeSafetyParameter(ILoaderConfiguration configurationFile, bool value)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      LoaderConfiguration projectExportList = configurationFile as LoaderConfiguration;
      if (projectExportList == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      // GetRootElement creates the root if it is absent, so this works on an empty document.
      // SafeParam is created once and reused afterwards. Example: value true writes Download="0",
      // and false writes Download="1".
      XmlElement root = GetRootElement(projectExportList.Document);
      XmlElement element = root[LoaderConfigurationFileBuilder.SafeParamElement];

      if (element == null)
      {
        element = projectExportList.Document.CreateElement(LoaderConfigurationFileBuilder.SafeParamElement);
        root.AppendChild(element);
      }

      // Note: Questionable algorithm. Do not check, why value must be inverted.
      element.SetAttribute(LoaderConfigurationFileBuilder.DownloadAttribute, value ? "0" : "1");
    }

    /// <inheritdoc />
    public void SetApplicationCredit(ILoaderConfiguration configurationFile, string applicationCredit)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      LoaderConfiguration projectExportList = configurationFile as LoaderConfiguration;
      if (projectExportList == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      XmlElement root = GetRootElement(projectExportList.Document);

      // The indexer returns the first direct child named Application, so repeated calls update
      // that one element instead of adding more.
      XmlElement element = root[LoaderConfigurationFileBuilder.ApplicationElement];
      if (element == null)
      {
        element = projectExportList.Document.CreateElement(LoaderConfigurationFileBuilder.ApplicationElement);
        root.AppendChild(element);
      }

      element.SetAttribute(LoaderConfigurationFileBuilder.CreditAttribute, applicationCredit);
    }

    /// <inheritdoc />
    public void AddSafetyFile(ILoaderConfiguration configurationFile, string fileName)
    {
      // With a null transfer name, the entry is found or added but TransferName is not set.
      this.AddSafetyFile(configurationFile, fileName, null);
    }

    /// <inheritdoc />
    public void AddSafetyFile(ILoaderConfiguration configurationFile, string fileName, string transferName)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      LoaderConfiguration projectExportList = configurationFile as LoaderConfiguration;
      if (projectExportList == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      XmlElement root = GetRootElement(projectExportList.Document);

      XmlElement element = null;
      // Safety entries are keyed by their Name attribute. An entry with the same name is reused,
      // so adding a file twice yields one element. A null fileName is compared as an empty string.
      foreach (XmlNode node in root.SelectNodes(LoaderConfigurationFileBuilder.SafetyFileElement))
      {
        XmlElement candidate = node as XmlElement;
        if (candidate != null
          && candidate.HasAttribute(LoaderConfigurationFileBuilder.NameAttribute)
          && candidate.GetAttribute(LoaderConfigurationFileBuilder.NameAttribute) == (fileName ?? string.Empty))
        {
          element = candidate;
          break;
        }
      }

      if (element == null)
      {
        element = projectExportList.Document.CreateElement(LoaderConfigurationFileBuilder.SafetyFileElement);
        element.SetAttribute(LoaderConfigurationFileBuilder.NameAttribute, fileName);

        root.AppendChild(element);
      }

      // A null or empty transferName leaves any TransferName already on a reused entry unchanged.
      if (!string.IsNullOrEmpty(transferName))
      {
        element.SetAttribute(LoaderConfigurationFileBuilder.TransferNameAttribute, transferName);
      }
    }

    /// <inheritdoc />
    public void SetUseLoaderPassword(ILoaderConfiguration configurationFile, bool useLoaderPassword)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      LoaderConfiguration projectExportList = configurationFile as LoaderConfiguration;
      if (projectExportList == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      XmlElement root = GetRootElement(projectExportList.Document);
      XmlElement element = root[LoaderConfigurationFileBuilder.LoaderPwdElement];

      if (element == null)
      {
        element = projectExportList.Document.CreateElement(LoaderConfigurationFileBuilder.LoaderPwdElement);
        root.AppendChild(element);
      }

      // Unlike the exclusion flags this value is not inverted: true writes IsUsed="1", and false
      // writes "0".
      element.SetAttribute(LoaderConfigurationFileBuilder.IsUsedAttribute, useLoaderPassword ? "1" : "0");
    }

    /// <summary>
    /// Applies the same type check as the mutators, then saves the wrapped document to the caller's
    /// stream as it stands.
    /// </summary>
    public void Write(ILoaderConfiguration configurationFile, Stream stream)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      var configuration = configurationFile as LoaderConfiguration;
      if (configuration == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      configuration.Document.Save(stream);
    }

    /// <summary>
    /// Returns null when the file is absent instead of creating a configuration, so callers that
    /// need a fresh one use Create.
    /// </summary>
    internal static ILoaderConfiguration Open(LDA lda)
    {
      AbstractFile file = lda.GetFile(LoaderConfigurationFileBuilder.ProjectExportListFileName, FileArea.FirmwareArea);

      if ((file != null) && (file.Exists))
      {
        Stream stream = file.OpenRead();

        XmlDocument document = null;
        try
        {
          document = new XmlDocument();
          document.Load(stream);
        }
        finally
        {
          // Closing in finally releases the file even when parsing fails, and the parse exception
          // then propagates to the caller.
          stream.Close();
        }

        return new LoaderConfiguration(document);
      }

      return null;
    }

    internal static byte[] ToArray(LoaderConfiguration loaderConfiguration)
    {
      // Returns null instead of throwing when the wrapper or its document is missing, unlike the
      // public methods.
      if ((loaderConfiguration == null) || (loaderConfiguration.Document == null))
      {
        return null;
      }

      MemoryStream stream = new MemoryStream();

      try
      {
        loaderConfiguration.Document.Save(stream);
        // ToArray copies the written bytes into a new array, so the result remains usable after
        // the stream is closed.
        return stream.ToArray();
      }
      finally
      {
        stream.Close();
      }
    }

    /// <summary>
    /// Serves the motor and communication setters and creates the root and ParamSet element when
    /// they are missing. Example: value true with Motor writes Motor="0", which GetExcludeParameter
    /// reads back as true.
    /// </summary>
    private void SetExcludeParameter(ILoaderConfiguration configurationFile, bool value, string excludeAttribute)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      LoaderConfiguration projectExportList = configurationFile as LoaderConfiguration;
      if (projectExportList == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      XmlElement root = GetRootElement(projectExportList.Document);
      XmlElement element = root[LoaderConfigurationFileBuilder.ParamSetElement];

      if (element == null)
      {
        element = projectExportList.Document.CreateElement(LoaderConfigurationFileBuilder.ParamSetElement);
        root.AppendChild(element);
      }

      // Note: Questionable algorithm. Do not check, why value must be inverted.
      element.SetAttribute(excludeAttribute, value ? "0" : "1");
    }

    /// <summary>
    /// Unlike SetExcludeParameter this creates nothing, so a query leaves the document unchanged.
    /// Any value other than "0", including the empty string returned for a missing attribute,
    /// counts as not excluded.
    /// </summary>
    private bool GetExcludeParameter(ILoaderConfiguration configurationFile, string excludeAttribute)
    {
      if (configurationFile == null)
      {
        throw new ArgumentNullException("configurationFile");
      }

      LoaderConfiguration projectExportList = configurationFile as LoaderConfiguration;
      if (projectExportList == null)
      {
        throw new ArgumentException(Resources.ArgumentInvalidType, "configurationFile");
      }

      XmlElement root = projectExportList.Document.DocumentElement;
      if (root == null)
      {
        return false;
      }

      XmlElement element = root[ParamSetElement];
      if (element == null)
      {
        return false;
      }

      return element.GetAttribute(excludeAttribute) == "0";
    }

    /// <summary>
    /// Ensures a ProjectExportList root exists before a mutator adds children. A root created here
    /// gets no FileVersion, Ident or Version, which Create would have added.
    /// </summary>
    private XmlElement GetRootElement(XmlDocument document)
    {
      XmlElement root = document.DocumentElement;
      if (root == null)
      {
        root = document.CreateElement(LoaderConfigurationFileBuilder.ProjectExportListElement);
        document.AppendChild(root);
      }

      return root;
    }

    #endregion Methods
  }
}
