using System;
using System.Linq;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//*********************************************************************
// Class Name   : CODBHReader
// Description : Get records from ODBH
//
// Important : Return the absolute COM1 path
//      it depends on the ODBH's global variable and equipment's sharing settings even running in the terminal.
//      -> needs to reconstruct the path at the caller.
//*********************************************************************
  public class CODBHReader: IDisposable
   {

		//********************************************************************
		// Constructor
		//********************************************************************
	public CODBHReader(){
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
    // Only Dispose() calls this, always with true; the class keeps no fields, so the destructor it
    // reaches is empty.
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
    // No finalizer exists, so SuppressFinalize has no effect on cleanup here; Dispose can be
    // called more than once.
    Dispose(true);
    // このオブジェクトに対するファイナライザの呼出を抑制するようGCに指示
    GC.SuppressFinalize(this);
  }

    }
}
