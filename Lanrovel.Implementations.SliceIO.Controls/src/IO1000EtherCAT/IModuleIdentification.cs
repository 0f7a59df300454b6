using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT
{
  internal interface IModuleIdentification
  {
    /// <summary>
    /// Returns null when the description matches no known module type.
    /// </summary>
    ModuleType? GetModuleType(IDeviceModuleDescription moduleDescription);
  }
  /// <summary>
  /// Member values equal the number in the member name, so casting an int code gives the matching
  /// type; codes without a member, such as 307, give values outside the enum.
  /// </summary>
  public enum ModuleType
  {
    EPMS200 = 200,
    EPMS201 = 201,
    EPMS202 = 202,
    EPMS203 = 203,
    EPMS204 = 204,
    EPMS205 = 205,
    EPMS206 = 206,
    EPMS207 = 207,
    EPMS300 = 300,
    EPMS301 = 301,
    EPMS302 = 302,
    EPMS303 = 303,
    EPMS304 = 304,
    EPMS305 = 305,
    EPMS306 = 306,
    EPMS308 = 308,
    EPMS309 = 309,
    EPMS310 = 310,
    EPMS400 = 400,
    EPMS401 = 401,
    EPMS402 = 402,
    EPMS403 = 403,
    EPMS404 = 404,
    EPMS405 = 405,
    EPMS406 = 406,
    EPMS408 = 408,
    EPMS500 = 500,
    EPMS501 = 501,
    EPMS502 = 502,
    EPMS503 = 503,
    EPMS600 = 600,
    EPMS601 = 601,
    EPMS602 = 602,
    EPMS603 = 603,
    EPMS604 = 604,
    EPMS620 = 620,
    EPMS640 = 640,
    EPMS650 = 650,

    // The diagnosis tab's names of the digital modules that offer a detail diagnosis; no
    // identification gives them, so they take values of their own.
    DigitalConfigurable1M_8 = 1,
    DigitalInput1M_8 = 2,
    DigitalConfigurable2M_4 = 3,
    DigitalInput2M_4 = 4,
    DigitalOutput2M_4 = 5,
  }
}
