/*
 * Declares the User32 functions GetWindowLong and SetWindowLong under the names GetWindowLongPtr
 * and SetWindowLongPtr, with 32-bit int values.
 */
namespace Lanrovel.SafetyParameterEditor
{
  using System;
  using System.Runtime.InteropServices;

  public static class NativeMethods
  {
    [DllImport("User32.dll", EntryPoint = "GetWindowLong")]
    internal static extern int GetWindowLongPtr(IntPtr hWnd, int nIndex);

    [DllImport("User32.dll", EntryPoint = "SetWindowLong")]
    internal static extern int SetWindowLongPtr(IntPtr hWnd, int nIndex, int dwNewLong);
  }
}
