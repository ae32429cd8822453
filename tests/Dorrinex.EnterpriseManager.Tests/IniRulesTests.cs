using System.IO;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
  public class IniRulesTests
  {
    [Fact]
    public void IniFunctionsFollowTheWin32Rules()
    {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
      try
      {
        // missing file, section or key: the default
        Assert.Equal("def", WinApi.GetPrivateProfileString("A", "x", "def", file));
        Assert.Equal(7, WinApi.GetPrivateProfileInt("A", "x", 7, file));

        File.WriteAllText(file, "[Options]\r\nDeployment = 0 \r\nName=\"mit Leerzeichen \"\r\nZahl=12abc\r\nText=abc\r\n\r\n[Other]\r\nk=v\r\n");
        // case-insensitive names, trimmed values, quotes stripped, leading digits only
        Assert.Equal("0", WinApi.GetPrivateProfileString("options", "DEPLOYMENT", "", file));
        Assert.Equal("mit Leerzeichen ", DllImport.GetIniEinstellung("OPTIONS", "name", "", file));
        Assert.Equal(12, DllImport.GetIniWert("Options", "Zahl", 5, file));
        Assert.Equal(0, WinApi.GetPrivateProfileInt("Options", "Text", 5, file));
        Assert.Equal("none", WinApi.GetPrivateProfileString("Options", "k", "none", file));
        // no section: the section names; no key: the section's keys
        Assert.Equal("Options\0Other", WinApi.GetPrivateProfileString(null, null, "", file));
        Assert.Equal("Deployment\0Name\0Zahl\0Text", WinApi.GetPrivateProfileString("OPTIONS", null, "", file));

        // overwrite keeps the key's place and the rest of the file with its CRLF line ends; a new key joins its
        // section, a new section is appended
        string before = File.ReadAllText(file);
        Assert.True(DllImport.SetIniEinstellung("OPTIONS", "deployment", "1", file));
        Assert.Equal(before.Replace("Deployment = 0 ", "deployment=1"), File.ReadAllText(file));
        WinApi.WritePrivateProfileString("Other", "neu", "ä", file);
        WinApi.WritePrivateProfileString("Neu", "a", "b", file);
        Assert.Equal(1, WinApi.GetPrivateProfileInt("Options", "Deployment", 0, file));
        Assert.Equal("ä", WinApi.GetPrivateProfileString("other", "NEU", "", file));
        Assert.Equal("v", WinApi.GetPrivateProfileString("Other", "k", "", file));
        Assert.Equal("b", WinApi.GetPrivateProfileString("Neu", "a", "", file));

        // a null value removes the key, a null key the whole section
        WinApi.WritePrivateProfileString("Options", "Text", null, file);
        Assert.Equal("-", WinApi.GetPrivateProfileString("Options", "Text", "-", file));
        Assert.Equal("1", WinApi.GetPrivateProfileString("Options", "Deployment", "-", file));
        WinApi.WritePrivateProfileString("Other", null, null, file);
        Assert.Equal("-", WinApi.GetPrivateProfileString("Other", "k", "-", file));
        Assert.Equal("b", WinApi.GetPrivateProfileString("Neu", "a", "", file));
        Assert.DoesNotContain("[Other]", File.ReadAllText(file));
      }
      finally
      {
        File.Delete(file);
      }
    }
  }
}
