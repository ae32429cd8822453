using System;
using System.IO;

// The tests drive Windows Forms controls, which Mono runs on one UI thread: no two tests at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
  [AttributeUsage(AttributeTargets.Method, Inherited = false)]
  internal sealed class ModuleInitializerAttribute : Attribute
  {
  }
}

namespace Dorrinex.EnterpriseManager.Tests
{
  /// <summary>
  /// Before any test runs, ApplicationData (Mono: XDG_CONFIG_HOME) points to a fresh temp folder, so the EMT
  /// settings (Application.SettingsFolder) and plug-in settings never touch the real ~/.config.
  /// </summary>
  internal static class TestEnvironment
  {
    public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "emt-tests-" + Guid.NewGuid().ToString("N"));

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initialize()
    {
      Directory.CreateDirectory(ConfigHome);
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
    }
  }
}
