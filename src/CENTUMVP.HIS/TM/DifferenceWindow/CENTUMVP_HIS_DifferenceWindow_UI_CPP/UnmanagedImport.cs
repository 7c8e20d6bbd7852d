/*
 * P/Invoke declarations for file mapping, window state and three vendor DLL entry points. They use
 * raw pointers instead of SafeHandle, so callers own every handle and view they receive and must
 * release them with UnmapViewOfFile and CloseHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//********************************************************************
// Class Name   : UnmanagedImport
// Description  : Windows及びCENTUMのDLL関数の宣言。
//********************************************************************
   public static unsafe class UnmanagedImport
   {
    /// <summary>
    /// The A variants take the object name as a NUL-terminated ANSI byte string, hence sbyte*.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern void* OpenFileMappingA(UInt32 dwDesiredAccess, Int32 bInheritHandle, sbyte* lpName);

    [DllImport("kernel32.dll")]
    public static extern void* CreateFileMappingA(Int32 hFile, void* lpAttributes, UInt32 flProtect, UInt32 dwMaximumSizeHigh, UInt32 dwMaximumSizeLow, sbyte* lpName);

    /// <summary>
    /// Returns null on failure, and a byte count of 0 maps the whole object from the given offset.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern void* MapViewOfFile(void* hFileMappingObject, UInt32 dwDesiredAccess, UInt32 dwFileOffsetHigh, UInt32 dwFileOffsetLow, UInt32 dwNumberOfBytesToMap);

    [DllImport("kernel32.dll")]
    public static extern Int32 UnmapViewOfFile(void* lpBaseAddress);

    [DllImport("kernel32.dll")]
    public static extern Int32 CloseHandle(void* hObject);

    [DllImport("msvcrt.dll")]
    public static extern void* memset(void* dest, Int32 c, UInt32 count);

    /// <summary>
    /// Returns nonzero when the window is minimized; ShowWindow with SW_NORMAL restores it.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern Int32 IsIconic(void* hWnd);

    [DllImport("user32.dll")]
    public static extern Int32 ShowWindow(void* hWnd, Int32 nCmdShow);

    [DllImport("BKHCOMMON.DLL")]
    public static extern void* BKHGetNullDaclSA();

    [DllImport("OPXCOMMON.DLL")]
    public static extern Int32 OpxSetForegroundWindow(void* hWnd);

    [DllImport("CAPPFUNCTION.DLL")]
    public static extern Int32 BKHeFdaIsAccessControlled(Int32 nMode);

   //********************************************************************
   // Class Name   : NativeConstants
   //********************************************************************
    public static class NativeConstants
    {
      /// <summary>
      /// Standard Win32 values for read/write view access, read/write page protection, and the show
      /// command that restores a minimized window.
      /// </summary>
      public const UInt32 FILE_MAP_ALL_ACCESS = 0xF001F;
      public const UInt32 PAGE_READWRITE = 0x04;
      public const Int32 SW_NORMAL = 1;
    }
   }

}
