namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// The codes the C465/C358 parameter set downloads command the device with: C358, the control
  /// code, which the one-set download leaves out of the values it writes and the four-set download
  /// writes the set's number times 10000 to (the device clears it once the set is active).
  /// </summary>
  internal enum Codes
  {
    Control = 358,
  }
}
