namespace SshKa.App.Files;

/// <summary>
/// One entry of a remote listing, handed back to DownloadAsync and DeleteAsync. Permissions is the
/// numeric Unix mode, as ChangePermissionsAsync takes it.
/// </summary>
public sealed record RemoteEntry(string Name, string FullPath, bool IsDirectory, long Size, DateTime Modified, int Permissions);
