/*
 * Builds an access list for named mutexes that other accounts and sessions must be able to open.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Lock
{
//********************************************************************
// Class Name   : MutexSecurityUtil
//********************************************************************
   public static class MutexSecurityUtil
   {
   /// <summary>
   /// 全ユーザがオープンできるミューテックスのセキュリティを作成する
   /// </summary>
   /// <remarks>共有メモリのNULL DACLと同じく、全ユーザ(Everyone)に許可する</remarks>
   /// <return>ミューテックスのセキュリティ</return>
    public static MutexSecurity GetMutexSecurity() {
      MutexSecurity security = new MutexSecurity();
      // WorldSid needs no domain SID, hence null, and a single Allow rule with FullControl lets
      // any account wait on and release the mutex.
      security.AddAccessRule(new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow));
      return security;
    }
   }

}
