/*
 * Carries one record of the shared active-window block: a window handle, a command-argument string
 * and a session ID. The record is built either by reading an ASPSharedDataInternal block in
 * unmanaged memory or from plain values. CopyTo writes it back into such a block. Both directions
 * place the command text at byte offset 4 of the block, so the two must change together. Dispose
 * resets the fields to zero and empty values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.CommonCPP.String;


namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//********************************************************************
// Class Name   : CASPSharedData
//********************************************************************
	public class CASPSharedData: IDisposable
	{

		//********************************************************************
		// Constructor
		//********************************************************************
	public unsafe CASPSharedData(ASPSharedDataInternal* pMemoryArea){
     this.ActiveWindowHandle = pMemoryArea->hWndNo;
     // The command text is read from byte offset 4 of the block with a length of 1024, the same
     // offset CopyTo writes to.
     this.CommandArgs = CDotNetStringUtil.MakeStringFromCharBuffer((sbyte*)pMemoryArea + 4, 1024);
     this.SessionID = pMemoryArea->nSessionID;
     return;
     }
	/// <summary>
	/// Builds a record from plain values; SetEmptyActiveASPWindowInfo uses it with a zero handle,
	/// an empty string and session 0.
	/// </summary>
	public CASPSharedData(IntPtr active_window_handle, String command_args, Int32 session_id){
     this.ActiveWindowHandle = active_window_handle;
     this.CommandArgs = command_args;
     this.SessionID = session_id;
     return;
     }

		//********************************************************************
		// Public Method
		//********************************************************************
  /// <summary>
  /// 共有メモリ領域へ情報を書き込む
  /// </summary>
  /// <remarks>
  /// コマンド引数がバッファに収まらない場合は、終端のNUL文字が収まるよう切り詰める
  /// </remarks>
  /// <param name="pMemoryArea">書込み先の共有メモリ領域</param>
  public unsafe void CopyTo(ASPSharedDataInternal* pMemoryArea){
     pMemoryArea->hWndNo = this.ActiveWindowHandle;
     // Encoding.Default turns the string into bytes, so the cap on the next line counts bytes, not
     // characters; a null CommandArgs makes GetBytes throw before anything is written except the
     // handle.
     Byte[] commandArgs = Encoding.Default.GetBytes(this.CommandArgs);
     // At most 1023 bytes are copied, leaving room for the terminator in the buffer; for example
     // 1500 bytes give length 1023 and a NUL at index 1023, while 10 bytes give a NUL at index 10.
     Int32 length = Math.Min(commandArgs.Length, 1023);
     sbyte* buffer = (sbyte*)pMemoryArea + 4;
     Marshal.Copy(commandArgs, 0, (IntPtr)buffer, length);
     // The NUL is written even when length is 0, so an empty string clears the text that a reader
     // sees.
     buffer[length] = 0;
     pMemoryArea->nSessionID = this.SessionID;
     return;
     }


		//********************************************************************
		// Destructor Part
		//********************************************************************
  private void __CugBasicObjectDestructor(){
    //  For Dispose
    this.ActiveWindowHandle = IntPtr.Zero;
    // Resetting to String.Empty rather than null keeps CopyTo usable on a disposed record.
    this.CommandArgs = String.Empty;
    this.SessionID = 0;
    }

  /// <summary>
  /// デストラクタのオーバーライド
  /// </summary>
  /// <remarks>
  /// デストラクタがコールされるタイミングを決定し、
  /// 静的ファイナライザのコールの抑制を指定する
  /// IDisposableインターフェイスの実装メソッド
  /// </remarks>
  protected virtual void Dispose(Boolean __cug_disposing) {        
    if (__cug_disposing) {
      //デストラクタでdisposeへ渡されたフラグが
      //trueの場合はデストラクタをコールする
      //Disposeメソッドからの呼出
      __CugBasicObjectDestructor();
    }
  }


		//********************************************************************
		// Dispose Function
		//********************************************************************
  /// <summary>
  /// Dispose処理開始関数
  /// </summary>
  /// <remarks>
  /// オブジェクトを破棄します。
  /// 当該クラスの使用が終了した段階でコールする
  /// ファイナライザを停止し、
  /// Dispose()処理の内容を処理するか否かを指定する
  /// IDisposableインターフェイスの実装メソッド
  /// </remarks>
  public void Dispose() {
    Dispose(true);
    // このオブジェクトに対するファイナライザの呼出を抑制するようGCに指示
    GC.SuppressFinalize(this);
  }

		//********************************************************************
		// Other Variable
		//********************************************************************
	  public IntPtr ActiveWindowHandle;
	  /// <summary>
	  /// Text stored in the block's command buffer; it must be non-null when CopyTo runs.
	  /// </summary>
	  public String CommandArgs;
	  public Int32 SessionID;

	}

}
