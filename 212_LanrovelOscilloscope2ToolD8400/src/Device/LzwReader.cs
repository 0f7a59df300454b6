namespace Lanrovel.Oscilloscope2.Tool.D8400.Device
{
   /// <summary>
   /// Holds only flag constants; there are no methods.
   /// </summary>
   internal static class LzwReader
   {
      private const int FlagBytes = 1;
      private const int FlagCopy = 1;
   }
}
