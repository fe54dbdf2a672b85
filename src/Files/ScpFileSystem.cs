using Renci.SshNet;
using Renci.SshNet.Common;
using SshKa.App.Localization;
using SshKa.App.Models;

namespace SshKa.App.Files;

/// <summary>
/// The Files panel's backend for a server without SFTP: transfers go over SCP, everything else is
/// a shell command.
/// </summary>
public sealed class ScpFileSystem : IRemoteFileSystem
{
    private readonly SshClient _ssh;
    private readonly ScpClient _scp;

    public ScpFileSystem(SessionItem session)
    {
        var connection = SftpFileSystem.Connection(session);
        _ssh = new SshClient(connection);
        _scp = new ScpClient(connection, RemotePathTransformation.ShellQuote);
    }

    public async Task ConnectAsync()
    {
        await _ssh.ConnectAsync(CancellationToken.None);
        await _scp.ConnectAsync(CancellationToken.None);
    }

    /// <summary>Single-quoted for the shell, so spaces and quotes in names survive.</summary>
    private static string Quote(string path) => "'" + path.Replace("'", @"'\''") + "'";

    /// <summary>Runs a command and gives its output; a non-zero exit code fails with the error output.</summary>
    private async Task<string> Run(string command)
    {
        using var cmd = _ssh.CreateCommand(command);
        await cmd.ExecuteAsync();
        if (cmd.ExitStatus != 0)
            throw new InvalidOperationException((Loc.F("Команда завершилась с кодом {0}", cmd.ExitStatus!) + "\n" + cmd.Error).TrimEnd());
        return cmd.Result;
    }

    /// <summary>The directory the shell starts in.</summary>
    public async Task<string> HomeAsync() => (await Run("pwd")).TrimEnd('\n');

    /// <summary>One line an entry: octal mode, size, modification time, type and name, which may hold spaces.</summary>
    public async Task<IReadOnlyList<RemoteEntry>> ListAsync(string path)
    {
        var output = await Run($"find {Quote(path)} -mindepth 1 -maxdepth 1 -printf '%m %s %T@ %y %f\\n'");
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries)
            .Select(line => line.Split(' ', 5))
            .Select(f => new RemoteEntry(f[4], SftpFileSystem.Join(path, f[4]), f[3] == "d", long.Parse(f[1]),
                DateTimeOffset.FromUnixTimeSeconds(long.Parse(f[2].Split('.')[0])).LocalDateTime, Convert.ToInt32(f[0], 8)))
            .ToList();
    }

    public Task DownloadAsync(RemoteEntry entry, string localDir, IProgress<TransferProgress> progress)
    {
        var target = Path.Combine(localDir, entry.Name);
        return Transfer(progress, entry.IsDirectory
            ? () => _scp.Download(entry.FullPath, Directory.CreateDirectory(target))
            : () => _scp.Download(entry.FullPath, new FileInfo(target)));
    }

    /// <summary>A folder's contents go into a remote folder of its name, made first when it is missing.</summary>
    public async Task UploadAsync(string localPath, string remoteDir, IProgress<TransferProgress> progress)
    {
        var target = SftpFileSystem.Join(remoteDir, Path.GetFileName(Path.TrimEndingDirectorySeparator(localPath)));
        if (!Directory.Exists(localPath))
        {
            await Transfer(progress, () => _scp.Upload(new FileInfo(localPath), target));
            return;
        }
        await Run("mkdir -p " + Quote(target));
        await Transfer(progress, () => _scp.Upload(new DirectoryInfo(localPath), target));
    }

    /// <summary>Reports ScpClient's progress events to this transfer's caller only.</summary>
    private async Task Transfer(IProgress<TransferProgress> progress, Action transfer)
    {
        EventHandler<ScpDownloadEventArgs> down = (_, e) => progress.Report(new TransferProgress(e.Filename, e.Downloaded, e.Size));
        EventHandler<ScpUploadEventArgs> up = (_, e) => progress.Report(new TransferProgress(e.Filename, e.Uploaded, e.Size));
        _scp.Downloading += down;
        _scp.Uploading += up;
        try
        {
            await Task.Run(transfer);
        }
        finally
        {
            _scp.Downloading -= down;
            _scp.Uploading -= up;
        }
    }

    public Task CreateDirectoryAsync(string path) => Run("mkdir " + Quote(path));

    public Task DeleteAsync(RemoteEntry entry) => Run((entry.IsDirectory ? "rm -r " : "rm ") + Quote(entry.FullPath));

    public Task RenameAsync(string oldPath, string newPath) => Run($"mv {Quote(oldPath)} {Quote(newPath)}");

    /// <summary>chmod takes the whole mode, the setuid, setgid and sticky bits included.</summary>
    public Task ChangePermissionsAsync(string path, int mode) => Run($"chmod {Convert.ToString(mode, 8)} {Quote(path)}");

    public void Dispose()
    {
        _scp.Dispose();
        _ssh.Dispose();
    }
}
