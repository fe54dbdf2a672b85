namespace SshKa.App.Storage;

/// <summary>
/// Only two cases are named: no stored key, or a mismatched one.
/// </summary>
public enum HostKeyIssue
{
    /// <summary>No stored key for this host — first connection.</summary>
    New,

    /// <summary>A key is stored but it no longer matches the server's key.</summary>
    Changed,
}
