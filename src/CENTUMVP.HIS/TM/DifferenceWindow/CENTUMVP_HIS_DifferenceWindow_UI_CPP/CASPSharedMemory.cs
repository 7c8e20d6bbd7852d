/*
 * Manages a named 1032-byte file mapping that several processes share, guarded by a named mutex
 * created in the constructor. Initialize opens the mapping or creates and zero-fills it, then maps
 * a view, all while holding the mutex. GetActiveASPWindowInfo and SetActiveASPWindowInfo read and
 * write the record through CASPSharedData under the same lock, and Cleanup (also reached through
 * Dispose) unmaps the view and closes the handle. Calls must run in this order: construct,
 * Initialize, then get/set, then dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.CustomException;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Lock;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Log;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP
{
//********************************************************************
// Class Name   : CASPSharedMemory
//********************************************************************
	public unsafe class CASPSharedMemory: IDisposable
	{
		//********************************************************************
		// Private Method
		//********************************************************************

   /// <summary>
   /// ｵﾌﾞｼﾞｪｸﾄﾛｯｸ
   /// </summary>
   /// <remarks></remarks>
   private void Lock()
   {
      // The mutex is created in the constructor, so this check fails only if construction did not
      // finish.
      if (null == m_mutex)
      {
         throw new ASPUnexpectedApplicationProcessingException("Shared Memory's Mutex is not created yet. This is not expected.");
      }
      try
      {
         // The wait has no timeout: a process that holds the lock and hangs blocks every other
         // user of the block.
         m_mutex.WaitOne(Timeout.Infinite);
      }
      catch (AbandonedMutexException abandonEx)
      {
         // When the previous owner exited without releasing the mutex, WaitOne still gives
         // ownership to this thread, so the lock is held after this catch and the matching Unlock
         // stays correct.
         LogUtil.Write(LogType.Info, "AbandonedMutexException was raised while locking Shared Memory. It may because of unexpected exit of previous process. The exception information may includes the previous process's exception information as follows:");
         LogUtil.Write(LogType.Info, abandonEx);
         LogUtil.Write(LogType.Warn, "process continues because this exception is because of previous process.");
      }
      return;
   }

   /// <summary>
   /// ｵﾌﾞｼﾞｪｸﾄｱﾝﾛｯｸ
   /// </summary>
   /// <remarks></remarks>
   private void Unlock()
   {
      if (null == m_mutex)
      {
         throw new ASPUnexpectedApplicationProcessingException("Shared Memory's Mutex is not created yet. This is not expected.");
      }
      // ReleaseMutex must run on the thread that called Lock; each caller pairs Lock with Unlock
      // in a finally for that reason.
      m_mutex.ReleaseMutex();
      return;
   }


		//********************************************************************
		// Public Method
		//********************************************************************

		//********************************************************************
		// Constructor
		//********************************************************************
	public CASPSharedMemory(){
     m_hMemoryArea = null;
     m_pMemoryArea = null;
     Boolean isCreatedNew;
     // The mutex starts unowned, and the isCreatedNew result is not used; every process that
     // builds the same name through MakeRangeString gets the same mutex.
     m_mutex = new Mutex(false, SharedMemoryRangeUtil.MakeRangeString("DFW_UI_SHARED_MEMORY_MUTEX"), out isCreatedNew, MutexSecurityUtil.GetMutexSecurity());
     return; }


		//********************************************************************
		// Destructor Part
		//********************************************************************
  private void __CugBasicObjectDestructor(){
    Cleanup();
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

   /// <summary>
   /// 初期化処理
   /// </summary>
   /// <remarks></remarks>
   /// <return>初期化成否</return>
   public Boolean Initialize()
   {
      Boolean bRet;
      // Initialize runs once per mapping; after Cleanup both fields are null again and it may be
      // called anew.
      if (null != m_hMemoryArea)
      {
         throw new ASPUnexpectedApplicationProcessingException("Shared Memory Handle is already initialized. This is not expected.");
      }
      if (null != m_pMemoryArea)
      {
         throw new ASPUnexpectedApplicationProcessingException("Shared Memory Pointer is already initialized. This is not expected.");
      }
      sbyte* mapFileName = null;
      try
      {
         Boolean isNewBlock = false;
         // The name is marshalled to an ANSI buffer for the A-suffixed calls, and the outer
         // finally frees it even if Lock or a mapping call throws.
         mapFileName = (sbyte*)Marshal.StringToHGlobalAnsi(SharedMemoryRangeUtil.MakeRangeString("DFW_UI_SHARED_MEMORY"));
         // Holding the lock across open-or-create means only the process that finds no mapping
         // marks it new and zero-fills it, so data another process wrote is not wiped.
         Lock();
         try
         {
            // A null handle means the named mapping could not be opened, and the code then creates
            // it.
            m_hMemoryArea = UnmanagedImport.OpenFileMappingA(UnmanagedImport.NativeConstants.FILE_MAP_ALL_ACCESS, 0, mapFileName);
            if (null == m_hMemoryArea)
            {
               //共有メモリ新規作成
               m_hMemoryArea = UnmanagedImport.CreateFileMappingA(-1, UnmanagedImport.BKHGetNullDaclSA(), UnmanagedImport.NativeConstants.PAGE_READWRITE, 0, 1032, mapFileName);
               // A handle of -1 asks for a mapping backed by the paging file, sized 1032 bytes by
               // the high/low size arguments 0 and 1032.
               isNewBlock = true;
            }
            if (null != m_hMemoryArea)
            {
               // A size of 0 maps the whole mapping, so the view covers all 1032 bytes.
               m_pMemoryArea = (ASPSharedDataInternal*)UnmanagedImport.MapViewOfFile(m_hMemoryArea, UnmanagedImport.NativeConstants.FILE_MAP_ALL_ACCESS, 0, 0, 0);
               if (null != m_pMemoryArea)
               {
                  // An opened mapping keeps the record already in it; only a newly created one is
                  // zeroed.
                  if (isNewBlock)
                  {
                     // 新規の場合は全データを初期化する
                     UnmanagedImport.memset(m_pMemoryArea, 0, 1032);
                  }
                  bRet = true;
               }
               else
               {
                  bRet = false;
               }
            }
            else
            {
               //共有メモリの確保に失敗
               bRet = false;
            }
         }
         finally
         {
            Unlock();
         }
      }
      finally
      {
         if (null != mapFileName)
         {
            // マーシャルした文字列バッファを解放
            Marshal.FreeHGlobal((IntPtr)mapFileName);
            mapFileName = null;
         }
      }
      // False means either the handle or the view could not be obtained; if only the view failed,
      // the handle stays set, so Cleanup must run before Initialize is called again.
      return bRet;
   }

   /// <summary>
   /// 共有メモリ解放
   /// </summary>
   /// <remarks></remarks>
   public void Cleanup()
   {
      // The view is unmapped before its handle is closed, and each field is nulled, so a second
      // Cleanup does nothing; the mutex is left open.
      if (null != m_pMemoryArea)
      {
         UnmanagedImport.UnmapViewOfFile(m_pMemoryArea);
         m_pMemoryArea = null;
      }
      if (null != m_hMemoryArea)
      {
         UnmanagedImport.CloseHandle(m_hMemoryArea);
         m_hMemoryArea = null;
      }
      return;
   }

   /// <summary>
   /// アクティブなASP画面の情報を取得する。
   /// </summary>
   /// <remarks></remarks>
   /// <return>アクティブなASP画面の情報</return>
   public CASPSharedData GetActiveASPWindowInfo()
   {
      CASPSharedData retVal;
      // Before Initialize succeeds, or after Cleanup, this returns null and callers must check for
      // it.
      if (null != m_pMemoryArea)
      {
         Lock();
         try
         {
            // The record is copied into managed fields while the lock is held, so a writer in
            // another process cannot change it halfway through the read.
            retVal = new CASPSharedData(m_pMemoryArea);
         }
         finally
         {
            Unlock();
         }
      }
      else
      {
         retVal = null;
      }
      return retVal;
   }

   /// <summary>
   /// アクティブなASP画面の情報を設定する。
   /// </summary>
   /// <remarks></remarks>
   /// <param name="new_shared_data"></param>
   public void SetActiveASPWindowInfo(CASPSharedData new_shared_data)
   {
      Lock();
      try
      {
         // CopyTo writes the handle, text and session ID while the lock is held, so readers see
         // either the old record or the new one.
         new_shared_data.CopyTo(m_pMemoryArea);
      }
      finally
      {
         Unlock();
      }
      return;
   }

   /// <summary>
   /// アクティブなASP画面の情報を空情報で設定する。
   /// </summary>
   /// <remarks></remarks>
   public void SetEmptyActiveASPWindowInfo()
   {
      // An empty record has a zero handle, empty command text and session 0.
      CASPSharedData new_shared_data = new CASPSharedData(IntPtr.Zero, String.Empty, 0);
      this.SetActiveASPWindowInfo(new_shared_data);
      return;
   }

		//********************************************************************
		// Other Variable
		//********************************************************************
	  private void* m_hMemoryArea;
	  /// <summary>
	  /// Points into the mapped view; null means there is no view.
	  /// </summary>
	  private ASPSharedDataInternal* m_pMemoryArea;
	  /// <summary>
	  /// Named, shared across processes, and needed by every Lock and Unlock.
	  /// </summary>
	  private Mutex m_mutex;

	}

}
