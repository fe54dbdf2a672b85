namespace SshKa.App.Models;

/// <summary>How to reach a host: SSH or Telnet.</summary>
public enum Protocol
{
    Ssh,
    Telnet,
}

/// <summary>SSH user-authentication method.</summary>
public enum AuthKind
{
    /// <summary>
    /// Declaration order sets the underlying values: Password is 0, Key is 1.
    /// </summary>
    Password,
    Key,
}
