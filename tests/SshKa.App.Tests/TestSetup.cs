using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Headless;

[assembly: AvaloniaTestApplication(typeof(SshKa.App.Tests.TestSetup))]

namespace SshKa.App.Tests;

/// <summary>English mode from a real settings file, and a headless Avalonia app for windows.</summary>
public static class TestSetup
{
    /// <summary>Runs before any test touches Loc, which reads the settings once.</summary>
    [ModuleInitializer]
    internal static void UseEnglishSettings()
    {
        var config = Directory.CreateTempSubdirectory("sshka-config").FullName;
        Directory.CreateDirectory(Path.Combine(config, "SshKa"));
        File.WriteAllText(Path.Combine(config, "SshKa", "settings.json"), """{"Language": "en"}""");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
    }

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<Application>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}
