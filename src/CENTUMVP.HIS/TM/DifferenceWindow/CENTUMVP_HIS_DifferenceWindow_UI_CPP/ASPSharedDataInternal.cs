/*
 * Fixed 1032-byte image of the shared record. Explicit offsets keep the bytes aligned with the
 * native layout: the handle is at 0 and the session id is at 1028, and no field here covers bytes
 * 4 to 1027.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//********************************************************************
// Struct Name  : ASPSharedDataInternal
// Description  : 共有メモリ上のアクティブなASP画面の情報(1032バイト)。
//                0 : ウィンドウハンドル(4バイト)
//                4 : コマンド引数(1024バイトのANSI文字バッファ)
//                1028 : セッションID
//********************************************************************
   [StructLayout(LayoutKind.Explicit, Size = 1032)]
   public struct ASPSharedDataInternal
   {
   /// <summary>
   /// ウィンドウハンドル
   /// </summary>
   /// <remarks>Windowsのハンドルは32ビットに収まるため4バイトで持つ</remarks>
    public IntPtr hWndNo {
      get { return (IntPtr)m_hWndNo; }
      // In the default unchecked context only the low 32 bits are kept, so 0x2A04 round-trips
      // unchanged and the getter widens it back to IntPtr.
      set { m_hWndNo = (Int32)value.ToInt64(); }
    }

    [FieldOffset(0)]
    private Int32 m_hWndNo;
    [FieldOffset(1028)]
    public Int32 nSessionID;
   }

}
