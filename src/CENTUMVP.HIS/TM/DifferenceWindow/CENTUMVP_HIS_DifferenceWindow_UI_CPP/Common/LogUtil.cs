using System;
using System.Diagnostics;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Log
{
//********************************************************************
// Enum Name    : LogType
//********************************************************************
   public enum LogType
   {
      Info,
      Warn
   }

//********************************************************************
// Class Name   : LogUtil
// Description  : ログ出力。呼出し元プログラムのTraceリスナへ書き込む。
//********************************************************************
   public static class LogUtil
   {
   /// <summary>
   /// メッセージをログに書き込む
   /// </summary>
   /// <param name="type">ログ種別</param>
   /// <param name="message">メッセージ</param>
    public static void Write(LogType type, String message) {
      // The type name ("Info" or "Warn") becomes the Trace category. Only listeners the caller has
      // registered receive the line, so with none attached nothing is written.
      Trace.WriteLine(message, type.ToString());
      return;
    }

   /// <summary>
   /// 例外情報をログに書き込む
   /// </summary>
   /// <param name="type">ログ種別</param>
   /// <param name="exception">例外</param>
    public static void Write(LogType type, Exception exception) {
      // The full exception text includes the exception type name and stack trace. The
      // abandoned-mutex test searches for that type name.
      Trace.WriteLine(exception.ToString(), type.ToString());
      return;
    }
   }

}
