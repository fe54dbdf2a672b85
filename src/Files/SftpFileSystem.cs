using Renci.SshNet;
using Renci.SshNet.Sftp;
using SshKa.App.Localization;
using SshKa.App.Models;

namespace SshKa.App.Files;

/// <summary>The Files panel's backend for a server that speaks SFTP.</summary>
public sealed class SftpFileSystem : IRemoteFileSystem
{
    private readonly SftpClient _client;

    public SftpFileSystem(SessionItem session) => _client = new SftpClient(Connection(session));

    /// <summary>
    /// How to reach the session's host, with its password or its key file; the SCP backend uses
    /// it too.
    /// </summary>
    internal static ConnectionInfo Connection(SessionItem session) =>
        new(session.Host, session.Port, session.Username, session.Auth == AuthKind.Key
            ? new PrivateKeyAuthenticationMethod(session.Username, string.IsNullOrEmpty(session.Passphrase)
                ? new PrivateKeyFile(session.KeyPath)
                : new PrivateKeyFile(session.KeyPath, session.Passphrase))
            : new PasswordAuthenticationMethod(session.Username, session.Password));

    /// <summary>Full remote path of name inside dir, the root included.</summary>
    internal static string Join(string dir, string name) => dir.TrimEnd('/') + "/" + name;

    public Task ConnectAsync() => _client.ConnectAsync(CancellationToken.None);

    /// <summary>SFTP starts the session in the home directory, which is the working directory then.</summary>
    public Task<string> HomeAsync() => Task.FromResult(_client.WorkingDirectory);

    public async Task<IReadOnlyList<RemoteEntry>> ListAsync(string path)
    {
        var entries = new List<RemoteEntry>();
        await foreach (var file in _client.ListDirectoryAsync(path, CancellationToken.None))
            if (file.Name is not ("." or ".."))
                entries.Add(new RemoteEntry(file.Name, file.FullName, file.IsDirectory, file.Length, file.LastWriteTime, Mode(file.Attributes)));
        return entries;
    }

    /// <summary>The numeric Unix mode, which SSH.NET only hands out bit by bit.</summary>
    private static int Mode(SftpFileAttributes a) =>
        new[]
        {
            a.IsUIDBitSet, a.IsGroupIDBitSet, a.IsStickyBitSet,
            a.OwnerCanRead, a.OwnerCanWrite, a.OwnerCanExecute,
            a.GroupCanRead, a.GroupCanWrite, a.GroupCanExecute,
            a.OthersCanRead, a.OthersCanWrite, a.OthersCanExecute,
        }.Aggregate(0, (mode, bit) => mode << 1 | (bit ? 1 : 0));

    public async Task DownloadAsync(RemoteEntry entry, string localDir, IProgress<TransferProgress> progress)
    {
        var target = Path.Combine(localDir, entry.Name);
        if (entry.IsDirectory)
        {
            Directory.CreateDirectory(target);
            foreach (var child in await ListAsync(entry.FullPath)) await DownloadAsync(child, target, progress);
            return;
        }
        await using var file = File.Create(target);
        await _client.DownloadFileAsync(entry.FullPath, file, new Relay<DownloadFileProgressReport>(
            r => progress.Report(new TransferProgress(entry.Name, (long)r.TotalBytesDownloaded, entry.Size))), CancellationToken.None);
    }

    public async Task UploadAsync(string localPath, string remoteDir, IProgress<TransferProgress> progress)
    {
        var name = Path.GetFileName(Path.TrimEndingDirectorySeparator(localPath));
        var target = Join(remoteDir, name);
        if (Directory.Exists(localPath))
        {
            if (!await _client.ExistsAsync(target)) await _client.CreateDirectoryAsync(target);
            foreach (var child in Directory.EnumerateFileSystemEntries(localPath)) await UploadAsync(child, target, progress);
            return;
        }
        await using var file = File.OpenRead(localPath);
        var length = file.Length;
        await _client.UploadFileAsync(file, target, true, new Relay<UploadFileProgressReport>(
            r => progress.Report(new TransferProgress(name, (long)r.TotalBytesUploaded, length))), CancellationToken.None);
    }

    /// <summary>Hands SSH.NET's reports on as they come; Progress would post them after the transfer.</summary>
    private sealed class Relay<T>(Action<T> report) : IProgress<T>
    {
        public void Report(T value) => report(value);
    }

    public Task CreateDirectoryAsync(string path) => _client.CreateDirectoryAsync(path);

    public async Task DeleteAsync(RemoteEntry entry)
    {
        if (!entry.IsDirectory)
        {
            await _client.DeleteFileAsync(entry.FullPath, CancellationToken.None);
            return;
        }
        foreach (var child in await ListAsync(entry.FullPath)) await DeleteAsync(child);
        await _client.DeleteDirectoryAsync(entry.FullPath);
    }

    public Task RenameAsync(string oldPath, string newPath) => _client.RenameFileAsync(oldPath, newPath, CancellationToken.None);

    /// <summary>
    /// SSH.NET takes the mode as its three octal digits read as a decimal number (644), so the
    /// setuid, setgid and sticky bits can't be sent over SFTP.
    /// </summary>
    public Task ChangePermissionsAsync(string path, int mode)
    {
        if (mode > 0b111_111_111)
            throw new NotSupportedException(Loc.T("Особые права (setuid, setgid, sticky) можно менять только в режиме SCP"));
        return Task.Run(() => _client.ChangePermissions(path, short.Parse(Convert.ToString(mode, 8))));
    }

    public void Dispose() => _client.Dispose();
}
