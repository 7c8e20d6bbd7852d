/*
 * Checks that IsAccessControllable follows the BKHEFDA_UPDATABLE_ITEMS environment variable,
 * returning 0 when it is unset and 1 when it is set to 3.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.UICPP;
using Xunit;

public class CBKEFdaWrapperTests
{
  [Fact]
  public void AccessIsControllableOnlyWhenTheUserMayUpdateAnItem()
  {
    try
    {
      Environment.SetEnvironmentVariable("BKHEFDA_UPDATABLE_ITEMS", null);
      Assert.Equal(0, CBKEFdaWrapper.IsAccessControllable());
      Environment.SetEnvironmentVariable("BKHEFDA_UPDATABLE_ITEMS", "3");
      Assert.Equal(1, CBKEFdaWrapper.IsAccessControllable());
    }
    finally
    {
      // Cleared in finally so later tests start with the variable unset.
      Environment.SetEnvironmentVariable("BKHEFDA_UPDATABLE_ITEMS", null);
    }
  }
}
