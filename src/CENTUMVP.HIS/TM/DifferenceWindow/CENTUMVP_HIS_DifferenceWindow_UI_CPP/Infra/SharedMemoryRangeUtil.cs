/*
 * Prefixes kernel object names with the machine-wide Global namespace.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
//********************************************************************
// Class Name   : SharedMemoryRangeUtil
//********************************************************************
   public static class SharedMemoryRangeUtil
   {
   /// <summary>
   /// カーネルオブジェクト名を作成する
   /// </summary>
   /// <remarks>他セッションからも参照できるよう、マシン全体の名前空間(Global\)の名前とする</remarks>
   /// <return>カーネルオブジェクト名</return>
   /// <param name="name">基底名</param>
    public static String MakeRangeString(String name) {
      // For example, "DFW_UI_SHARED_MEMORY_MUTEX" becomes "Global\DFW_UI_SHARED_MEMORY_MUTEX", and
      // a null name yields "Global\" alone.
      return "Global\\" + name;
    }
   }

}
