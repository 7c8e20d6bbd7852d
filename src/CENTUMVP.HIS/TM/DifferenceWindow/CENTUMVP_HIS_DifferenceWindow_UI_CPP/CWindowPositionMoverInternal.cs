/*
 * Brings a window, given by its handle, to the foreground, first restoring it if it is minimized.
 * The class holds no state, and disposing it only runs an empty cleanup routine.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//********************************************************************
// Class Name   : CWindowPositionMoverInternal
//********************************************************************
	public class CWindowPositionMoverInternal: IDisposable
	{

		//********************************************************************
		// public Function
		//********************************************************************

		//********************************************************************
		// Constructor
		//********************************************************************
	public CWindowPositionMoverInternal(){
  }


		//********************************************************************
		// Other Function
		//********************************************************************
  /// <summary>
  /// 指定されたウィンドウをアクティブ化する
  /// </summary>
  /// <remarks>
  /// 引数に指定したウィンドウハンドルがアクティブ化する。
  /// IsIconicで最小化を判別し、最小化している場合はShowWindowで通常サイズに戻す処理を含む
  /// </remarks>
  /// <return>処理結果(true:成功 false:失敗)</return>
  /// <param name="pWndHnd">アクティブ化を行うウィンドウのハンドル</param>
    public unsafe Boolean ActivateASPWindow(IntPtr pWndHnd) {
      // The native calls take a raw pointer, so the handle is converted once and reused.
      void *WndHnd = pWndHnd.ToPointer();

      //  最小化されていたら、サイズ変更
      if (0 != UnmanagedImport.IsIconic(WndHnd)) {
        // The window is restored before it is activated so that a minimized window does not come
        // forward while it is still an icon; the ShowWindow result is ignored.
        UnmanagedImport.ShowWindow(WndHnd, UnmanagedImport.NativeConstants.SW_NORMAL);
      }

      //  アクティブ化
      if (0 != UnmanagedImport.OpxSetForegroundWindow(WndHnd)) {
        // Success depends only on the foreground call returning nonzero.
        return true;
      }

      // This is reached when the foreground call returns 0, even if the restore step ran.
      return false;
    }

		//********************************************************************
		// Destructor Part
		//********************************************************************
  private void __CugBasicObjectDestructor(){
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
    // Only Dispose() calls this in this class, always with true, and the cleanup it reaches does
    // nothing.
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
    // Cleanup runs first and finalization is suppressed after it, the same order used by the other
    // disposable classes here.
    Dispose(true);
    // このオブジェクトに対するファイナライザの呼出を抑制するようGCに指示
    GC.SuppressFinalize(this);
  }
	}

}
