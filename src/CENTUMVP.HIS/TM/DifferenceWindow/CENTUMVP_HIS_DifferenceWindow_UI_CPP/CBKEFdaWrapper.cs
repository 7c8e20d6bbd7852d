using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//**************************************************************************
//  Class Name  : CBKEFdaWrapper
//  Description : CAPPFUNCTION.DLLのFunction呼出しラッパークラス。
//  camだけでは実体が無いのでラッパーを作ります。
//**************************************************************************
   public class CBKEFdaWrapper: IDisposable
   {
     //*************************************************************************
     //  Function Name   :  int IsAccessControllable()
     //  Description     :  ユーザアクセスや権限レベルの動的変化の可否
     //  Retrun Value    :  変化する可能性がある場合1。ない場合0。
     //*************************************************************************
    public static Int32 IsAccessControllable() {
      Int32 ret;

      // Only zero versus nonzero of this result is used.
      Int32 wRet = UnmanagedImport.BKHeFdaIsAccessControlled(1);

      /*
       * BKHEFdaIsAccessControlledの戻り値をチェック
       * 0 : User can't update in all ACAP_APPFUNC_ITEM_t.
       * 0以外 : User can update in any one of all ACAP_APPFUNC_ITEM_t.
       */
      if (wRet == 0) {
        // Any nonzero result, negative values included, becomes 1, so callers only ever see 0 or
        // 1.
        ret = 0;
      } else {
        ret = 1;
      }

      return ret;
    }

    /// <summary>
    /// Instances hold no state; IsAccessControllable is static and needs no instance.
    /// </summary>
    public CBKEFdaWrapper(){
      return;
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
    // The destructor body is empty, so disposing releases nothing; only Dispose() calls this, with
    // true.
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
    // No finalizer is declared, so SuppressFinalize has no effect on cleanup; Dispose may be
    // called any number of times.
    Dispose(true);
    // このオブジェクトに対するファイナライザの呼出を抑制するようGCに指示
    GC.SuppressFinalize(this);
  }

   }

}
