/*
 * Contract for loading the device's parameter set, with an optional overwrite confirmation.
 */
namespace Lanrovel.SafetyParameterEditor.Controller
{
  public interface ITransferParametersetController
  {
    bool UploadParameterset(bool showMessages);
  }
}
