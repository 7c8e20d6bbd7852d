/*
 * Command-line driver for the shared ASP window record. "publish" writes a window handle, session
 * id and command text through CASPSharedMemory and holds them until a line is entered. "show"
 * reads the record back, reports access control and brings that window forward. Both paths need
 * Initialize to succeed first: exit code 1 means it failed, 2 means unknown arguments and 0 means
 * success.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Example
{
//********************************************************************
// Class Name   : Program
// Description  : 呼出し元プログラムの役。
//                publish <window-handle> <session-id> [command args...] : アクティブなASP画面の情報を設定し、入力行か入力終了まで保持する
//                show : アクティブなASP画面の情報を表示し、その画面をアクティブ化する
//********************************************************************
   public static class Program
   {
    public static Int32 Main(String[] args) {
      using (CASPSharedMemory sharedMemory = new CASPSharedMemory()) {
        if (!sharedMemory.Initialize()) {
          Console.Error.WriteLine("shared memory could not be initialized");
          return 1;
        }
        if (args.Length >= 3 && args[0] == "publish") {
          // Arguments after the session id are joined with single spaces. For example, "publish
          // 10756 3 -tag FIC100.PV" stores handle 10756, session 3 and command text "-tag
          // FIC100.PV".
          CASPSharedData info = new CASPSharedData((IntPtr)Int64.Parse(args[1]), String.Join(" ", args, 3, args.Length - 3), Int32.Parse(args[2]));
          sharedMemory.SetActiveASPWindowInfo(info);
          Print(sharedMemory.GetActiveASPWindowInfo());
          // Blocks until a line is read, then clears the record before the memory is disposed.
          Console.ReadLine();
          sharedMemory.SetEmptyActiveASPWindowInfo();
        } else if (args.Length == 1 && args[0] == "show") {
          CASPSharedData info = sharedMemory.GetActiveASPWindowInfo();
          Print(info);
          Console.WriteLine("access controllable: {0}", CBKEFdaWrapper.IsAccessControllable());
          using (CWindowPositionMoverInternal mover = new CWindowPositionMoverInternal()) {
            Console.WriteLine("activated: {0}", mover.ActivateASPWindow(info.ActiveWindowHandle));
          }
        } else {
          Console.Error.WriteLine("usage: publish <window-handle> <session-id> [command args...] | show");
          return 2;
        }
      }
      return 0;
    }

    private static void Print(CASPSharedData info) {
      Console.WriteLine("window handle: {0}", info.ActiveWindowHandle);
      Console.WriteLine("session id: {0}", info.SessionID);
      Console.WriteLine("command args: {0}", info.CommandArgs);
      return;
    }
   }

}
