/*
 * Tests the round trip of the per-user menu file, and checks that both embedded menus parse and
 * contain functions.
 */
using System;
using System.IO;
using Talrotro.OfficeTools.DataModel;
using Xunit;

public class SmartTagMenuTests
{
    [Fact]
    public void UserMenuIsNoneUntilKeptThenReadBackInOrder()
    {
        // On Unix, LocalApplicationData follows XDG_DATA_HOME, so pointing it at a fresh temporary
        // folder makes the first read find no file and return null.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        Assert.Null(SmartTagMenuWebServiceSerializer.DeserilializeSmartTagMenu());

        SmartTagMenuWebServiceSerializer.SerializedSmartTagMenu(new SmartTagMenu { Functions = new() { "SUM", "MAX" } });

        Assert.Equal(new[] { "SUM", "MAX" }, SmartTagMenuWebServiceSerializer.DeserilializeSmartTagMenu().Functions);
    }

    [Fact]
    public void ShippedMenusHaveFunctions()
    {
        Assert.NotEmpty(SmartTagMenuSerializer.DefaultMenu.Functions);
        Assert.NotEmpty(SmartTagMenuSerializer.RecommendedFunctions.Functions);
    }
}
