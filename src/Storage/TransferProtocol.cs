namespace SshKa.App.Storage;

/// <summary>
/// The remote-file-transfer mechanism for a session.
/// </summary>
public enum TransferProtocol
{
    /// <summary>
    /// As the zero value, Sftp is what default(TransferProtocol) yields.
    /// </summary>
    Sftp,

    Scp,
}
