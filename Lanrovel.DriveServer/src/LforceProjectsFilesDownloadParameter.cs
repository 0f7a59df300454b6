using System;
using System.Collections.Generic;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.LforceFilesTransfer;

namespace Lanrovel.DriveServer
{
  /// <summary>
  /// Three modes, chosen by constructor: application number over the normal connection (UseFtp
  /// false), FTP (UseFtp true, ApplicationNumber 0), or a store path at an IP address.
  /// </summary>
  public class LforceProjectsFilesDownloadParameter : ILforceProjectsFilesDownloadParameter
  {
    public LforceProjectsFilesDownloadParameter(uint applicationNo)
    {
      UseFtp = false;
      ApplicationNumber = applicationNo;
      User = string.Empty;
      // Authentication is null in this mode; only the FTP constructor sets it, holding the
      // password string.
      Authentication = null;
      BackUp = false;
      BackUpData = null;
    }

    public LforceProjectsFilesDownloadParameter(string ftpIp, string ftpUser, string ftpPassword, bool backUp, IDataContentDescription backUpData = null)
    {
      UseFtp = true;
      ApplicationNumber = 0;
      Ip = ftpIp;
      User = ftpUser;
      Authentication = ftpPassword;
      BackUp = backUp;
      BackUpData = backUpData;
    }

    public LforceProjectsFilesDownloadParameter(string ip, string storePath)
    {
      Ip = ip;
      User = string.Empty;
      TargetStorePath = storePath;
    }

    public bool UseFtp { get; internal set; }

    /// <summary>
    /// No constructor assigns this, so it stays Unknown unless set from inside the class.
    /// </summary>
    public NonBusServerCommunication DownloadCommunication { get; private set; }

    public uint ApplicationNumber { get; internal set; }

    public string Ip { get; private set; }

    public string User { get; internal set; }

    public object Authentication { get; internal set; }

    public bool BackUp { get; }

    public IDataContentDescription BackUpData { get; }

    public string TargetStorePath { get; }

    public IDictionary<string, int> Timeouts { get; }

    /// <summary>
    /// Always false here, so safety parts are never loaded through these settings.
    /// </summary>
    public bool LoadSafety
    {
      get { return false; }
    }

    public Guid ToolId
    {
      // Guid.Empty means no tool is set.
      get { return Guid.Empty; }
    }

    public bool AllowUnexpectedModuleConfiguration { get; set; }

    public string RecommendationForCheckPdoModulesError { get; set; }

    public string RecommendationForCheckModulesError { get; set; }
  }
}
