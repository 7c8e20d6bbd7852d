/*
 * Holds no state: the constructor and the cleanup routine are both empty, so disposing an instance
 * only runs a no-op cleanup and tells the GC to skip finalization.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.CustomException;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Log;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.CommonCPP.String;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//********************************************************************
// Class Name   : CASPCheckTagName
//********************************************************************
	public class CASPCheckTagName: IDisposable
	{
		//********************************************************************
		// Public Method
		//********************************************************************

		//********************************************************************
		// Constructor
		//********************************************************************
	public CASPCheckTagName(){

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
    // Within this class only Dispose() calls this, always passing true, so the false branch is
    // never taken here; a subclass overriding it should still call this base version so the
    // cleanup routine runs.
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
    // Cleanup runs before SuppressFinalize, so a subclass finalizer is skipped only after the
    // disposal work has finished.
    Dispose(true);
    // このオブジェクトに対するファイナライザの呼出を抑制するようGCに指示
    GC.SuppressFinalize(this);
  }

	}

}
