/*
 * Checks that ActivateASPWindow restores a minimized window and returns false for a zero handle.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP;
using Xunit;

public unsafe class CWindowPositionMoverInternalTests
{
  [Fact]
  public void MinimizedWindowIsRestoredAndActivatedButNoWindowIsNot()
  {
    const Int32 SW_MINIMIZE = 6;
    void* window = ((IntPtr)0x3F0).ToPointer();
    // Minimizing first lets the IsIconic check after activation show that the window was restored.
    UnmanagedImport.ShowWindow(window, SW_MINIMIZE);
    Assert.NotEqual(0, UnmanagedImport.IsIconic(window));
    using (CWindowPositionMoverInternal mover = new CWindowPositionMoverInternal())
    {
      Assert.True(mover.ActivateASPWindow((IntPtr)0x3F0));
      Assert.Equal(0, UnmanagedImport.IsIconic(window));
      Assert.False(mover.ActivateASPWindow(IntPtr.Zero));
    }
  }
}
