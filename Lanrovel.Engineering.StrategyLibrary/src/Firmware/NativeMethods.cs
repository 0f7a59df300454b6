namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The 9400 download's native calls: the Windows loader functions that load the Sync Service
  /// Library (SllDll.dll) from its file, and the signatures of the library's functions it calls.
  /// </summary>
  internal static class NativeMethods
  {
    [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false, SetLastError = true)]
    internal static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string fileName);

    [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false, SetLastError = true)]
    internal static extern IntPtr GetProcAddress(IntPtr module, [MarshalAs(UnmanagedType.LPStr)] string procName);

    [DllImport("kernel32", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool FreeLibrary(IntPtr module);

    internal delegate uint SllGetDllVersion(ref uint major, ref uint minor, ref uint revision, ref uint build, uint descriptionLength, byte[] description);

    internal delegate uint SllGetSllVersion(ref uint major, ref uint minor, ref uint revision, ref uint build);

    internal delegate uint SllGetDeviceCount();

    internal delegate uint SllGetDeviceName(uint index, uint nameLength, byte[] name);

    internal delegate uint SllConnected();

    internal delegate uint SllConnectTo([MarshalAs(UnmanagedType.LPStr)] string deviceName);

    internal delegate uint SllGetLastErrorMsg(uint messageLength, byte[] message);

    internal delegate uint SllGetHwPlatform(ref uint platform, uint descriptionLength, byte[] description);

    internal delegate uint SllReadIdTag(byte[] idTag, uint idTagSize, uint offset);

    internal delegate uint SllRestartInFlash();

    internal delegate uint SllDisconnect();

    /// <summary>
    /// Asked before the flash is programmed, with the target and the firmware's data; 1 allows programming.
    /// </summary>
    internal delegate uint BeforeProgCallback(
      uint sectorsInTarget,
      uint targetPlatform,
      uint minSectorToProg,
      uint maxSectorToProg,
      uint bytesToProg,
      ulong fwPlatforms,
      ulong fwUtcLinkTime,
      uint fwUrlLen,
      [MarshalAs(UnmanagedType.LPStr)] string fwUrl,
      uint fwHintLen,
      [MarshalAs(UnmanagedType.LPStr)] string fwHint,
      uint fwIniInfoStrLen,
      [MarshalAs(UnmanagedType.LPStr)] string fwIniInfoStr,
      uint fwIconKind,
      uint fwIconLen,
      [MarshalAs(UnmanagedType.LPStr)] string fwIcon,
      uint progAllowed);

    /// <summary>
    /// Told each step of the programming; 1 continues.
    /// </summary>
    internal delegate uint ProgProgressCallback(uint operation, uint currSector, uint minProgress, uint maxProgress, uint progress);

    internal delegate uint SllProgFlashEx([MarshalAs(UnmanagedType.LPStr)] string fileName, BeforeProgCallback beforeProg, ProgProgressCallback progProgress);
  }
}
