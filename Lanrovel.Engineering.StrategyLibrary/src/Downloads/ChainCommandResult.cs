/*
 * Holds the outcome of one poll of a download command's state: done, failed or still pending.
 */
namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
  public class ChainCommandResult
  {
    public int DownloadCmd { get; set; }
    public bool HasError { get; set; }
    public bool Done { get; set; }
    public object ErrorObject { get; set; }
    public uint Result { get; set; }
  }
}
