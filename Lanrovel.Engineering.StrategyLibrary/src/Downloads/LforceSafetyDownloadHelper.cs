using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.GciManager;
using Lanrovel.SystemFacade.Parameter;
using Xceed.FileSystem;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// The safety module's commands the downloads write (C15002) around the download of its files.
  /// </summary>
  public enum Commands
  {
    PrepareForSafetyDownload = 1,
    GoOnline = 5
  }
}

namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
  /// <summary>
  /// Downloads an application's safety files to the device's safety module: each file is written,
  /// under the name it is transferred under, into the module's folder over the device's GCI
  /// connection; the safety commands around it are written to C15002.
  /// </summary>
  internal class LforceSafetyDownloadHelper
  {
    private const string SafetyFolder = "Device:\\NVM\\safety";

    private static readonly CodeId SafetyCommand = new CodeId(15002, 0);

    private readonly IDevice device;

    private readonly IParameterCommunication parameterCommunication;

    public LforceSafetyDownloadHelper(IDevice device, IParameterCommunication parameterCommunication)
    {
      this.device = device;
      this.parameterCommunication = parameterCommunication;
    }

    public IResult<ParameterId, bool> WriteSafetyCommand(int command)
    {
      return parameterCommunication.WriteUInt(device, SafetyCommand, (uint)command);
    }

    /// <summary>
    /// Writes the files one by one; the first that cannot be written ends the download with an error
    /// naming it.
    /// </summary>
    public ChainCommandResult RunSafetyDownload(IDictionary<AbstractFile, string> safetyData)
    {
      var gciManager = SystemManager.GetService<IGciManager>();
      var connection = gciManager.GetGciConnection(device);
      foreach (var file in safetyData)
      {
        string target = Path.Combine(SafetyFolder, file.Value).Replace('/', '\\');
        bool written;
        using (var reader = new BinaryReader(file.Key.OpenRead()))
        {
          written = gciManager.WriteFile(connection, target, reader, (uint)reader.BaseStream.Length);
        }

        if (!written)
        {
          return new ChainCommandResult { HasError = true, Done = false, ErrorObject = string.Format(CultureInfo.InvariantCulture, "File: '{0}' could not be written", target) };
        }
      }

      return new ChainCommandResult { HasError = false, Done = true };
    }
  }
}
