using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Device;
using SelleVik;
using DorsaVo;
using Lanrovel.Services.GciManager;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Strategies.Device;
using Unity;
using Xceed.FileSystem;
using Xceed.Zip;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// This class implements the application identification strategy for Servo Drive 9400.
  ///
  /// Caution: This class can only be used with devices and not with application management!
  /// </summary>
  [StrategyComponent]
  public class IdApplParDesc9400 : IApplicationIdentification
  {
    #region Member Variables...
    /// <summary>
    /// These keys must match both the property bag keys and the IdInfo.dat element name.
    /// </summary>
    private const string ApplParDescCheckSum = "ApplParDescCheckSum";
    private const string AdditionalContentInformation = "AdditionalContentInformation";
    private const string ApplicationParameterDescription9400 = "ApplicationParameterDescription9400";
    #endregion Member Variables...

    #region Dependencies...

    /// <summary>
    /// Used for reading files from the device.
    /// </summary>
    [Dependency]
    public IOnlineIdentification OnlineIdentification { get; set; }

    /// <summary>
    /// Used for creating the application description.
    /// </summary>
    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    /// <summary>
    /// Used for uploading of application language parameters.
    /// </summary>
    [Dependency]
    public IGciManager GciManager { get; set; }
    #endregion Dependencies...


    #region Public Methods...

    /// <summary>
    /// Return the communication, which is used to access the device.
    /// </summary>
    public IConnection Connection { get; set; }

    /// <summary>
    /// Checks if the given application description is compatible with the loaded
    /// application into the device.
    /// </summary>
    /// <param name="applicationDescription">Description of an applications.</param>
    /// <returns>True, if the device contains the application, else false.</returns>
    public bool IsCompatible(IApplicationDescription applicationDescription)
    {
      // All checks run before the device is read, so an unsuitable description costs no file
      // transfer.
      if (applicationDescription.PropertyBag == null)
      {
        return false;
      }

      //Does it seem to be compatible?
      string additionalContentInformation;
      if (!applicationDescription.PropertyBag.TryGetValue(AdditionalContentInformation, out additionalContentInformation))
      {
        return false;
      }
      // The comparison is ordinal and case-sensitive.
      if (string.IsNullOrEmpty(additionalContentInformation)
        || !additionalContentInformation.Equals(ApplicationParameterDescription9400))
      {
        return false;
      }

      string checksum;
      if (!applicationDescription.PropertyBag.TryGetValue(ApplParDescCheckSum, out checksum))
      {
        return false;
      }
      if (string.IsNullOrEmpty(checksum))
      {
        return false;
      }

      //Read the checksum from the device to compare it with the local checksum.
      bool equals = false;
      MemoryStream memoryStream = new MemoryStream();
      BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
      try
      {
        // If the file cannot be read, the result is false. XML load errors are not caught here and
        // reach the caller.
        if (OnlineIdentification.ReadFile(Connection, "Device:\\NVM\\Projects\\AP00001\\IdInfo.dat", binaryWriter))
        {
          // Rewinds the stream, because writing left its position at the end.
          memoryStream.Seek(0, SeekOrigin.Begin);

          //Does the device contain the application that belongs to the given description?
          XmlDocument idInfoXmlDocument = new XmlDocument();
          idInfoXmlDocument.Load(memoryStream);
          // Searches the whole document for the element, while the fallback upload only looks at
          // children of the root.
          XmlElement checknumElement = idInfoXmlDocument.SelectSingleNode($"//{ApplParDescCheckSum}") as XmlElement;
          if (checknumElement != null)
          {
            string sendedValue = checknumElement.GetAttribute("Value");
            if (!string.IsNullOrEmpty(sendedValue) && sendedValue.Equals(checksum))
            {
              equals = true;
            }
          }
        }
      }
      finally
      {
        binaryWriter.Close();
        memoryStream.Close();
      }
      return equals;
    }

    /// <summary>
    /// Does uploads the content information file of the device application as application description.
    /// </summary>
    /// <returns>Returns the application description that is uploaded as a default.</returns>
    public IApplicationDescription UploadDescriptionAsDefault()
    {
      //Not Supported
      return null;
    }

    /// <summary>
    /// Gets a description object with minimum or basic meta information about the application.
    /// </summary>
    /// <returns>Description with minimum or basic meta information.</returns>
    public IApplicationDescription UploadDescriptionAsFallback()
    {
      MemoryStream appInfoZipStream = new MemoryStream();
      BinaryWriter appInfoZipWriter = new BinaryWriter(appInfoZipStream);

      MemoryStream idInfoStream = new MemoryStream();
      BinaryWriter idInfoWriter = new BinaryWriter(idInfoStream);

      string applParDescCheckSum = null;
      try
      {
        if (!OnlineIdentification.ReadFile(Connection, "Device:\\NVM\\Projects\\AP00001\\APPINFO.zip", appInfoZipWriter))
        {
          return null;
        }

        appInfoZipStream.Seek(0, SeekOrigin.Begin);
        XmlDocument applicationXml = GetApplicationXml(appInfoZipStream);
        // A missing IdInfo.dat still produces a description, with a null checksum. IsCompatible
        // later rejects such a description.
        if (OnlineIdentification.ReadFile(Connection, "Device:\\NVM\\Projects\\AP00001\\IdInfo.dat", idInfoWriter))
        {
          idInfoStream.Seek(0, SeekOrigin.Begin);
          applParDescCheckSum = GetApplParDescCheckSum(idInfoStream);
        }

        // Any exception, including a missing or corrupt zip, makes the result null.
        return CreateApplicationDescription(applicationXml, applParDescCheckSum);
      }

      catch (Exception)
      {
        return null;
      }
      finally
      {
        idInfoWriter.Close();
        idInfoStream.Close();

        appInfoZipWriter.Close();
        appInfoZipStream.Close();
      }
    }
    #endregion Public Methods...

    #region Private Methods...
    private static string GetApplParDescCheckSum(MemoryStream memoryStream)
    {
      XmlDocument idInfoXmlDocument = new XmlDocument();
      idInfoXmlDocument.Load(memoryStream);
      if (idInfoXmlDocument.DocumentElement == null)
        return null;
      XmlElement checknumElement = idInfoXmlDocument.DocumentElement?.SelectSingleNode(ApplParDescCheckSum) as XmlElement;
      return checknumElement?.GetAttribute("Value");
    }

    /// <summary>
    /// Returns null when Application.xml cannot be found in the zip or does not parse.
    /// </summary>
    private static XmlDocument GetApplicationXml(Stream stream)
    {
      try
      {
        AbstractFile abstractFile = new StreamFile(stream);
        ZipArchive zipFile = new ZipArchive(abstractFile);

          AbstractFolder abstractFolder = zipFile;
          AbstractFile applicationXmlFile = abstractFolder.GetFile("Application.xml");
        {
          using (Stream applicationXmlStream = applicationXmlFile.OpenRead())
          {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(applicationXmlStream);
            return xmlDocument;
          }
        }
      }
      catch (Exception)
      {
        return null;
      }
    }

    private IApplicationDescription CreateApplicationDescription(XmlDocument doc, string applParDescCheckSum)
    {
      if (doc == null)
      {
        return null;
      }
      try
      {
        ApplicationXml2LxdConverter conv = new ApplicationXml2LxdConverter
        {
          SourceCulture = SourceCulture
        };

        // The FileInfo only names APPINFO.zip; no local file is read.
        LXD description = conv.CreateApplicationDescription(doc, new FileInfo("APPINFO.zip"));
        IApplicationDescription result = LxdDescriptionManager.CreateDescription(description) as IApplicationDescription;
        // Add throws when the key already exists, and the outer catch then turns that into a null
        // result.
        result?.PropertyBag.Add(ApplParDescCheckSum, applParDescCheckSum);
        return result;
      }
      catch (Exception)
      {
        return null;
      }
    }
    #endregion Private Methods...

    #region Public Properties...
    #endregion Public Properties...

    #region private Properties
    private CultureInfo SourceCulture { get; } = CultureInfo.InvariantCulture;
    #endregion
  }
}
