using System.Text.Json;

namespace SshKa.App.Storage;

/// <summary>The program's settings, read once from SshKa/settings.json in the user's application data folder.</summary>
public sealed class AppSettings
{
    /// <summary>No settings file gives the defaults, so the interface stays Russian.</summary>
    public static AppSettings Current { get; } = Load();

    /// <summary>"en" switches the interface to English; Loc reads it once.</summary>
    public string Language { get; set; } = "ru";

    private static AppSettings Load()
    {
        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SshKa", "settings.json");
        return File.Exists(path) ? JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(path)) ?? new() : new();
    }
}
