using System;
using System.Globalization;
using System.IO;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Communication;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Identification strategy implementation for IPOS[plus] based firmware for devices with fixed application.
  /// </summary>
  [StrategyComponent]
  public class IdApplParDescIpc : IApplicationIdentification, IConnectionStrategy
  {
    #region IApplicationIdentification Members

    /// <summary>
    /// Gets or sets the <see cref="IOnlineIdentification"/> instance.
    /// </summary>
    [Dependency]
    public IOnlineIdentification OnlineIdentification { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="ILxdDescriptionManager"/> instance.
    /// </summary>
    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="IGciManager"/> instance.
    /// </summary>
    [Dependency]
    public IGciManager GciManager { get; set; }

    #endregion

    #region IConnectionStrategy Members

    /// <summary>
    /// Gets or sets the communication connection.
    /// </summary>
    public IConnection Connection { get; set; }

    #endregion

    /// <summary>
    /// Determines wether the application given via it's application description is compatible to 
    /// the underlying device. 
    /// </summary>
    /// <param name="applicationDescription">The application description.</param>
    /// <returns><c>true</c> if the given application is compatible to the underlying device.
    /// <c>false</c> otherwise.
    /// </returns>
    public bool IsCompatible(IApplicationDescription applicationDescription)
    {
      return false;
    }

    /// <summary>
    /// Uploads an instance of <see cref="IApplicationDescription"/> representing the application running on
    /// manufacturer specific application class.
    /// </summary>
    /// <returns>An instance of <see cref="IApplicationDescription"/> with the specified application id and version.</returns>
    public IApplicationDescription UploadDescriptionAsDefault()
    {
      // Returns null when the file cannot be fetched. Exceptions during opening or reading are
      // traced and also end in null.
      var tracing = SystemManager.GetTracing(this);
      IApplicationDescription applicationDescription = null;
      var applicationInfo = GetApplicationInfo();

      if (null == applicationInfo)
      {
        return null;
      }

      var ldpDocument = new LanrovelDocumentPackage.LDP();

      try
      {
        // The description is read from a temporary copy of the file that was read from the device.
        ldpDocument.Open(applicationInfo.FullName, FileAccess.Read);
        applicationDescription = LxdDescriptionManager.CreateApplicationDescription(ldpDocument);
        ldpDocument.Close();

        return applicationDescription;
      }
      catch (Exception ex)
      {
        tracing.Exception("UploadDescriptionAsDefault", ex);
      }

      return applicationDescription;
    }

    /// <summary>
    /// Uploads an application description instance with fallback on default.
    /// </summary>
    /// <returns>An instance of <see cref="IApplicationDescription"/> with the specified application id and version or <c>null</c> in case
    /// of failure.
    /// </returns>
    public IApplicationDescription UploadDescriptionAsFallback()
    {
      return null;
    }

    private FileInfo GetApplicationInfo()
    {
      var connection = GciManager.GetGciConnection(Connection);
      // The device-side path and file name are fixed. Only this single SoftPlcParameter.ldp file
      // is ever read.
      var adr = string.Format(CultureInfo.InvariantCulture, "Adr=\"/Temp\" Name=\"SoftPlcParameter/{0}\" Type=\"ldp\" Attr=\"RAM\"", "SoftPlcParameter.ldp");
      var response = GciManager.GetFileSize(connection, adr);

      if (null != response)
      {
        // The whole file is buffered in memory using the size the device reports, so this size
        // must fit in an int.
        var applicationInfo = new byte[(int)response.FileSize];
        var writer = new BinaryWriter(new MemoryStream(applicationInfo));
        var success = GciManager.ReadFile(connection, adr, writer);

        // The connection is closed on both branches, whether or not the read succeeded.
        GciManager.CloseConnection(connection);

        if (true == success)
        {
          // A GUID file name keeps repeated uploads from overwriting each other in the temporary
          // directory.
          var path = Path.Combine(SystemManager.TemporaryDirectory.FullName, Guid.NewGuid().ToString());
          File.WriteAllBytes(path, applicationInfo);

          return new FileInfo(path);
        }

        writer.Close();
      }
      else
      {
        GciManager.CloseConnection(connection);
      }

      return null;
    }
  }
}
