/*
 * Exercises CASPSharedMemory end to end. A record written through one instance is visible through
 * another, and reads before Initialize return null. The block empties once its last handle closes,
 * overlong command text is truncated, and an abandoned mutex is logged without failing Initialize.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.CustomException;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Xunit;

public class CASPSharedMemoryTests
{
  [Fact]
  public void InfoSetThroughOneInstanceIsReadThroughAnotherUntilSetEmpty()
  {
    // Two instances in one process share one named block, as a writer and a reader would.
    using (CASPSharedMemory writer = new CASPSharedMemory())
    using (CASPSharedMemory reader = new CASPSharedMemory())
    {
      Assert.True(writer.Initialize());
      Assert.True(reader.Initialize());
      writer.SetActiveASPWindowInfo(new CASPSharedData((IntPtr)0x2A04, "-tag FIC100.PV", 3));
      CASPSharedData info = reader.GetActiveASPWindowInfo();
      Assert.Equal((IntPtr)0x2A04, info.ActiveWindowHandle);
      Assert.Equal("-tag FIC100.PV", info.CommandArgs);
      Assert.Equal(3, info.SessionID);

      // Clearing zeroes the record, so the handle reads as zero, the text as empty and the session
      // as 0.
      writer.SetEmptyActiveASPWindowInfo();
      info = reader.GetActiveASPWindowInfo();
      Assert.Equal(IntPtr.Zero, info.ActiveWindowHandle);
      Assert.Equal(String.Empty, info.CommandArgs);
      Assert.Equal(0, info.SessionID);
    }
  }

  [Fact]
  public void GetBeforeInitializeIsNullAndSecondInitializeThrows()
  {
    using (CASPSharedMemory memory = new CASPSharedMemory())
    {
      Assert.Null(memory.GetActiveASPWindowInfo());
      Assert.True(memory.Initialize());
      Assert.Throws<ASPUnexpectedApplicationProcessingException>(() => memory.Initialize());
    }
  }

  [Fact]
  public void BlockStartsEmptyAgainAfterItsLastHandleCloses()
  {
    using (CASPSharedMemory memory = new CASPSharedMemory())
    {
      Assert.True(memory.Initialize());
      // Disposing the only instance closes the last handle, so Windows destroys the mapping and
      // the next instance gets a zero-filled block.
      memory.SetActiveASPWindowInfo(new CASPSharedData((IntPtr)7, "stale", 1));
    }
    using (CASPSharedMemory memory = new CASPSharedMemory())
    {
      Assert.True(memory.Initialize());
      CASPSharedData info = memory.GetActiveASPWindowInfo();
      Assert.Equal(IntPtr.Zero, info.ActiveWindowHandle);
      Assert.Equal(String.Empty, info.CommandArgs);
    }
  }

  [Fact]
  public void CommandArgsLongerThanTheBufferAreCutBeforeTheSessionId()
  {
    using (CASPSharedMemory memory = new CASPSharedMemory())
    {
      Assert.True(memory.Initialize());
      // The 1100 characters exceed the 1024-byte buffer. Only 1023 survive, leaving one byte for
      // the terminating NUL, and session 5 at offset 1028 is untouched.
      memory.SetActiveASPWindowInfo(new CASPSharedData((IntPtr)1, new String('a', 1100), 5));
      CASPSharedData info = memory.GetActiveASPWindowInfo();
      Assert.Equal(new String('a', 1023), info.CommandArgs);
      Assert.Equal(5, info.SessionID);
    }
  }

  [Fact]
  public void AbandonedMutexIsLoggedAndInitializeGoesOn()
  {
    StringWriter log = new StringWriter();
    TextWriterTraceListener listener = new TextWriterTraceListener(log);
    using (Mutex previousProcessMutex = new Mutex(false, SharedMemoryRangeUtil.MakeRangeString("DFW_UI_SHARED_MEMORY_MUTEX")))
    using (CASPSharedMemory memory = new CASPSharedMemory())
    {
      // The thread exits while owning the mutex, which leaves it abandoned for the next waiter.
      Thread previousProcess = new Thread(() => previousProcessMutex.WaitOne());
      previousProcess.Start();
      previousProcess.Join();
      // The listener is attached only after the abandonment, so the captured text comes from
      // Initialize.
      Trace.Listeners.Add(listener);
      try
      {
        Assert.True(memory.Initialize());
        Assert.NotNull(memory.GetActiveASPWindowInfo());
      }
      finally
      {
        Trace.Listeners.Remove(listener);
      }
    }
    // Checked after disposal: the captured log must name AbandonedMutexException.
    Assert.Contains("AbandonedMutexException", log.ToString());
  }
}
