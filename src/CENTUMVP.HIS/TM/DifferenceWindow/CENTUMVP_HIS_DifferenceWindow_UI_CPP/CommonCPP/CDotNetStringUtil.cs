/*
 * Turns a fixed-size, possibly unterminated ANSI buffer into a managed string.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.CommonCPP.String
{
//********************************************************************
// Class Name   : CDotNetStringUtil
//********************************************************************
   public static class CDotNetStringUtil
   {
   /// <summary>
   /// ANSI文字バッファから文字列を作成する
   /// </summary>
   /// <remarks>最初のNUL文字まで。NUL文字が無い場合はバッファ全体</remarks>
   /// <return>作成した文字列</return>
   /// <param name="buffer">文字バッファ</param>
   /// <param name="size">バッファサイズ</param>
    public static unsafe System.String MakeStringFromCharBuffer(sbyte* buffer, Int32 size) {
      Int32 length = 0;
      // The size bound keeps the scan inside the buffer. For bytes 'a','b',0,'c' with size 4 the
      // length is 2; with no zero byte it stops at size, and size 0 gives an empty string.
      while (length < size && buffer[length] != 0) {
        length++;
      }
      return new System.String(buffer, 0, length);
    }
   }

}
