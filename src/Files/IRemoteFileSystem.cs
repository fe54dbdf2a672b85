using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SshKa.App.Files;

/// <summary>
/// Backend abstraction over the remote-transfer protocols. The Files panel
/// drives a connection entirely through this interface, so the panel's
/// browse / upload / download / edit / conflict logic is written once and
/// is oblivious to whether the server speaks SFTP or SCP.
/// <para>
/// Uploads take a local *path* (not a stream), because the panel picks
/// files from the local file manager.
/// </para>
/// </summary>
public interface IRemoteFileSystem : IDisposable
{
    /// <summary>
    /// Opens the connection that the panel then drives through the other members of this interface.
    /// </summary>
    Task ConnectAsync();

    /// <summary>The remote user's home directory — the Files panel's start point.</summary>
    Task<string> HomeAsync();

    /// <summary>
    /// Lists the entries inside path as RemoteEntry values, which DownloadAsync and DeleteAsync
    /// take back.
    /// </summary>
    Task<IReadOnlyList<RemoteEntry>> ListAsync(string path);

    /// <summary>Download <paramref name="entry"/> into the local <paramref name="localDir"/>.</summary>
    Task DownloadAsync(RemoteEntry entry, string localDir, IProgress<TransferProgress> progress);

    /// <summary>Upload the local file at <paramref name="localPath"/> into the remote <paramref name="remoteDir"/>.</summary>
    Task UploadAsync(string localPath, string remoteDir, IProgress<TransferProgress> progress);

    /// <summary>
    /// path is the full remote path of the new directory.
    /// </summary>
    Task CreateDirectoryAsync(string path);

    /// <summary>
    /// Takes a RemoteEntry rather than a path, like DownloadAsync.
    /// </summary>
    Task DeleteAsync(RemoteEntry entry);
    /// <summary>
    /// Both arguments are full remote paths, unlike UploadAsync, which takes a directory.
    /// </summary>
    Task RenameAsync(string oldPath, string newPath);

    /// <summary>
    /// Set remote file permissions to <paramref name="mode"/> (&amp;0777, e.g.
    /// 0644).
    /// </summary>
    Task ChangePermissionsAsync(string path, int mode);
}
