/*
 * Exception type that carries only a message, used to report processing that should not occur; the
 * tests expect it from a second Initialize call on the same CASPSharedMemory.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.CustomException
{
//********************************************************************
// Class Name   : ASPUnexpectedApplicationProcessingException
// Description  : 想定外のアプリケーション処理を通知する例外。
//********************************************************************
   public class ASPUnexpectedApplicationProcessingException: Exception
   {
   /// <summary>
   /// コンストラクタ
   /// </summary>
   /// <param name="message">想定外となった処理の説明</param>
    public ASPUnexpectedApplicationProcessingException(String message): base(message) {
      return;
    }
   }

}
